// Stand-in for the EasySave saving plug-in, which can't be had: each array goes to a file of its own in
// Application.persistentDataPath. While encryptionOn is set the file is encrypted (AES-GCM, with a key
// derived from encryptionPassword), so that it reads back only with the same password.
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

public class EasySave
{
	public static bool encryptionOn;
	public static string encryptionPassword = string.Empty;

	public static bool fileExists(string fileName)
	{
		return File.Exists(PathOf(fileName));
	}

	public static void save(float[] data, string fileName)
	{
		Write(fileName, writer =>
		{
			writer.Write(data.Length);
			foreach (float value in data)
				writer.Write(value);
		});
	}

	public static void save(string[] data, string fileName)
	{
		Write(fileName, writer =>
		{
			writer.Write(data.Length);
			foreach (string value in data)
				writer.Write(value);
		});
	}

	public static void save(int[,] data, string fileName)
	{
		Write(fileName, writer =>
		{
			writer.Write(data.GetLength(0));
			writer.Write(data.GetLength(1));
			foreach (int value in data)
				writer.Write(value);
		});
	}

	public static float[] loadFloatArray(string fileName)
	{
		BinaryReader reader = Read(fileName);
		float[] data = new float[reader.ReadInt32()];
		for (int i = 0; i < data.Length; i++)
			data[i] = reader.ReadSingle();
		return data;
	}

	public static string[] loadStringArray(string fileName)
	{
		BinaryReader reader = Read(fileName);
		string[] data = new string[reader.ReadInt32()];
		for (int i = 0; i < data.Length; i++)
			data[i] = reader.ReadString();
		return data;
	}

	public static int[,] loadIntArray2(string fileName)
	{
		BinaryReader reader = Read(fileName);
		int[,] data = new int[reader.ReadInt32(), reader.ReadInt32()];
		for (int row = 0; row < data.GetLength(0); row++)
		{
			for (int col = 0; col < data.GetLength(1); col++)
				data[row, col] = reader.ReadInt32();
		}
		return data;
	}

	private static string PathOf(string fileName)
	{
		return Path.Combine(Application.persistentDataPath, fileName);
	}

	private static void Write(string fileName, Action<BinaryWriter> write)
	{
		MemoryStream stream = new MemoryStream();
		using (BinaryWriter writer = new BinaryWriter(stream))
			write(writer);
		byte[] bytes = stream.ToArray();
		if (encryptionOn)
		{
			// Salt, nonce and tag go before the cipher text.
			byte[] sealedBytes = new byte[44 + bytes.Length];
			RandomNumberGenerator.Fill(sealedBytes.AsSpan(0, 28));
			using (AesGcm aes = new AesGcm(Key(sealedBytes), 16))
				aes.Encrypt(sealedBytes.AsSpan(16, 12), bytes, sealedBytes.AsSpan(44), sealedBytes.AsSpan(28, 16));
			bytes = sealedBytes;
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(PathOf(fileName), bytes);
	}

	/// <summary>
	/// Throws AuthenticationTagMismatchException when the password is not the one the file was saved with.
	/// </summary>
	private static BinaryReader Read(string fileName)
	{
		byte[] bytes = File.ReadAllBytes(PathOf(fileName));
		if (encryptionOn)
		{
			byte[] plain = new byte[bytes.Length - 44];
			using (AesGcm aes = new AesGcm(Key(bytes), 16))
				aes.Decrypt(bytes.AsSpan(16, 12), bytes.AsSpan(44), bytes.AsSpan(28, 16), plain);
			bytes = plain;
		}
		return new BinaryReader(new MemoryStream(bytes));
	}

	private static byte[] Key(byte[] saltFirst)
	{
		return Rfc2898DeriveBytes.Pbkdf2(encryptionPassword, saltFirst.AsSpan(0, 16).ToArray(), 10000, HashAlgorithmName.SHA256, 32);
	}
}
