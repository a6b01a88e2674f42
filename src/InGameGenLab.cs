/*
 * Builds a square maze, draws it as 3D cell cubes plus flat map tiles, and shows only the cubes
 * near the player. Main finds the scene templates and calls StartNew, which clears the old maze,
 * sizes the arrays, fits the cameras, generates walls into GlobalVars.Maze (compute), instantiates
 * every cell (DrawMaze) and places the player, exit and map markers. Each Update converts the
 * player's position to a maze cell and, when the cell changes, Refresh hides the cubes it showed
 * last time and reveals new ones by walking through open sides with ShowCell and
 * ShowCellAndSideCells. Solve searches depth-first from the player's cell to the bottom-right
 * cell, draws hint markers, and Update times how long the hint stays and when the hint button
 * returns.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]

public class InGameGenLab: MonoBehaviour{

	public Camera firstCamera;
	public Camera topCamera;
	
	public GameObject MapFlag;
	public GameObject MapMe;
	public GameObject MapSol;
	public GameObject CubeSol;
	
	/// <summary>
	/// Used as the world y of every cell cube, not as a z value.
	/// </summary>
	public float CubeZPos = 5.1f;
	
	/// <summary>
	/// When true, Refresh reveals a fixed 4x4 window of cells around the player instead of walking
	/// through open passages.
	/// </summary>
	public bool IsOpenView;
	
	public GameObject BtnSol;
	
	public GameObject oExit;
	
	public GameObject[] StatObj;
	
	int ROWS;
	int COLS;
	
	int CurrentCol;
	int CurrentRow;
	
	int RowMaze;
	int ColMaze;
	
	/// <summary>
	/// Straight-ahead propagation in ShowCell continues only while the level is at most this value;
	/// the four-way fan-out stops above level 3.
	/// </summary>
	int OcclusionMaxDepth= 2;
	
	public int MaxPctStatObjects = 100;
	
	/// <summary>
	/// Explicit backtracking stack for generate_maze, one [row, col] pair per entry; entry 0 is
	/// never written.
	/// </summary>
	int[,] 	Stack;
	
	//Direction of the maze cube
	
	int 	N = 1;
	/// <summary>
	/// N, E, S and W are single bits, so a GlobalVars.Maze cell is a wall mask: a set bit means
	/// that side still has a wall, and 15 means all four walls are standing.
	/// </summary>
	int 	E = 2;
	int	 	S = 4;
	int		W = 8;
	
	GameObject oFirstPerson;
	TapToMove oTapToMove;
	
	/// <summary>
	/// Path cells as [row, col], indexed by step; entry 0 is the player's cell, and -1 marks steps
	/// never reached.
	/// </summary>
	int[,] 	SolPath;
	/// <summary>
	/// Per path step, flags for N, E, S and W (columns 0 to 3) that are already tried or lead back
	/// to the previous step.
	/// </summary>
	int[,] 	StackCells;
	
	/// <summary>
	/// Both flags are shared across every level of SolveRecursion; once Goal is 1, each pending
	/// level stops trying further directions.
	/// </summary>
	int		GoBack;
	int		Goal;
	
	/// <summary>
	/// List of [row, col] cells that Refresh has switched on, filled from index 0 by ShowCell; the
	/// first -1 entry ends the list.
	/// </summary>
	int[,] 	VisibleCell;
	int		CellCounter;
	
		
	GameObject oCubeNS;
	GameObject oCubeNW;
	GameObject oCubeN;
	GameObject oCubeNone;
	GameObject oCubeSNE;
	
	GameObject oZZMap1;
	GameObject oZZMap2;
	GameObject oZZMap3;
	
	GameObject oMapNS;
	GameObject oMapNW;
	GameObject oMapN;
	GameObject oMapNone;
	GameObject oMapSNE;
	
	
	/// <summary>
	/// Indexed [row, col]; one cube and one map tile per maze cell, replaced on each StartNew.
	/// </summary>
	GameObject[ , ] mAllCubes;
	GameObject[ , ] mAllMaps;
	
	
	GameObject[] mAllMapSol; 
	GameObject[] mAllCubeSol; 
	
	/// <summary>
	/// Holds the SolPath step index whose marker sits in each cell; 0 means no marker, which works
	/// because step 0, the player's own cell, never gets one.
	/// </summary>
	int[ , ] mAllCubeSolGrid;
	
	GameObject mPlane;
	GameObject mMapBackground;
	GameObject[] mStaticObj;
	
	/// <summary>
	/// SolutionTimer counts while a hint is shown; Timer_BetweenSolutions counts while none is
	/// shown and is reset only when a hint ends.
	/// </summary>
	float SolutionTimer;
	float Timer_BetweenSolutions;
	
	public virtual void Update (){
		
		// == PLAYING ==
		if( GlobalVars.CurrentStatus ==  GameStatus.Playing) {
			
			// While a hint is shown, it is cleared after SolutionDuration seconds, and the
			// cooldown restarts from zero.
			if(GlobalVars.IsSolutionPlaying) {
				
				SolutionTimer += Time.deltaTime;
				
				if(SolutionTimer >= GlobalVars.SolutionDuration) {
					
					ClearSol();
		
					GlobalVars.IsSolutionPlaying = false;
					
					SolutionTimer = 0;
					Timer_BetweenSolutions = 0;
					
		
				}
			
			}
			else {
			
				Timer_BetweenSolutions += Time.deltaTime;
				
				
				// After the cooldown, the button is re-enabled once; the active check stops this
				// repeating on every later frame.
				if(Timer_BetweenSolutions >= GlobalVars.TimeBetweenSolutions) {
				
					if(BtnSol.active == false) {
					
						BtnSol.SetActiveRecursively(true);
						GlobalVars.CanUseSol = true;
				
					}
				
				}
			
			}
			
		
			
			// Converts the player's world x and z into maze row and column, using the inverse of
			// GetWorldCoord.
			RowMaze  = GetMazeCoord(oFirstPerson.transform.position.x, oFirstPerson.transform.position.z,"y");
			ColMaze  = GetMazeCoord(oFirstPerson.transform.position.x, oFirstPerson.transform.position.z,"x");
		
			// ClearMaze sets CurrentRow and CurrentCol to -1, so the first frame after StartNew
			// always refreshes.
			if(RowMaze!=CurrentRow || ColMaze!=CurrentCol) 
				Refresh();
		}
		
		
		
	}
	
	public virtual void  Refresh (){
		
		
		// Hides every cube recorded by the previous Refresh and resets its entry to -1, stopping
		// at the first unused entry.
		for (int  i=0; i < GlobalVars.MaxSize*GlobalVars.MaxSize; i++) {
			
			if(VisibleCell[i, 0] == -1 || VisibleCell[i, 1] == -1) {
				break;
			}
			else {
			 
				//Desactive gameObject
				mAllCubes[VisibleCell[i, 0], VisibleCell[i, 1]].SetActiveRecursively(false);
				//Desactive cellule
				VisibleCell[i, 0] = -1;
				VisibleCell[i, 1] = -1;
				
			}
		}
	 
		// Display current maze and position of the user    
	 	CurrentRow = RowMaze;
		CurrentCol = ColMaze;
	    
		CellCounter = 0;
	 
		// Snaps the map marker to the centre of the player's current cell rather than following
		// the exact position.
		MapMe.transform.position = new Vector3(GetWorldCoord(ColMaze, "x"), MapMe.transform.position.y, MapMe.transform.position.z);
		MapMe.transform.position = new Vector3(MapMe.transform.position.x, MapMe.transform.position.y, GetWorldCoord(RowMaze, "y"));
		
		int  row;
		int  col;
		//For directions : N, E, S, W
		if(IsOpenView == true) {
		
			// Rows from -1 to +2 and columns from -2 to +1 make a 4x4 window; clamping at the
			// border repeats edge cells, and ShowCell's active check stops them being recorded
			// twice.
			for (int  r=-1; r <= 2; r+=1) {
			
				for (int  c=-2; c <= 1; c+=1) {
				
					row = Mathf.Clamp((CurrentRow + r), 0, ROWS-1);
					col = Mathf.Clamp((CurrentCol + c), 0, COLS-1);
					
					ShowCell(row, col, 1, N, 1, N);
					
			   	}
			}
		}
		else {
			// Each straight call shows the current cell, then follows that direction through open
			// sides and fans out from each cell it reaches.
			ShowCell(RowMaze, ColMaze, 1, N, 1, N);
			ShowCell(RowMaze, ColMaze, 1, E, 1, E);
			ShowCell(RowMaze, ColMaze, 1, S, 1, S);
			ShowCell(RowMaze, ColMaze, 1, W, 1, W);
			
			//For directions : NE, NW, EN,ES, SE, SW, WS, WN
			ShowCell(RowMaze, ColMaze, 1, N, 1, E);
			ShowCell(RowMaze, ColMaze, 1, N, 1, W);
			
			ShowCell(RowMaze, ColMaze, 1, E, 1, N);
			ShowCell(RowMaze, ColMaze, 1, E, 1, S);
			
			ShowCell(RowMaze, ColMaze, 1, S, 1, E);
			ShowCell(RowMaze, ColMaze, 1, S, 1, W);
			
			ShowCell(RowMaze, ColMaze, 1, W, 1, N);
			ShowCell(RowMaze, ColMaze, 1, W, 1, S);
		
		}
		
	}
	
	/// <summary>
	/// Switches on the cube at a cell, plus its hint marker if it has one, and records it in
	/// VisibleCell only if it was off, so each cell appears once per Refresh. In closed view it
	/// then asks ShowCellAndSideCells to continue the walk. Worked levels: level-1 and level-2
	/// cells keep going straight at the same level and fan out to all four sides one level up;
	/// level-3 cells only fan out; level-4 cells stop.
	/// </summary>
	public virtual void  ShowCell (int  vRow, int  vCol, int  vLevel, int  vDirection, int  vDepth, int  vNextDir){
		if(mAllCubes[vRow,vCol] != null){
			
			// The marker is a child of the cell cube, so turning the cube off in Refresh hides it
			// too; it must be turned on here on its own.
			if(mAllCubeSolGrid[vRow, vCol] != 0) {
			
				mAllCubeSol[mAllCubeSolGrid[vRow, vCol]].SetActiveRecursively(true);
			
			}
			
		
			if(!mAllCubes[vRow,vCol].active) {
				mAllCubes[vRow,vCol].SetActiveRecursively(true);
	 	
				VisibleCell[CellCounter, 0] = vRow;
				VisibleCell[CellCounter, 1] = vCol;
				CellCounter++;
			}
		}
	 
		if(IsOpenView == false) {
			if(vDirection == vNextDir) {
		
				if(vLevel <= OcclusionMaxDepth) {
		
					ShowCellAndSideCells(vRow, vCol, vDirection, vLevel, vDepth + 1, vDirection);
		
				}
				if(vLevel <= 3) {
		
					ShowCellAndSideCells(vRow, vCol, N, vLevel + 1, vDepth + 1, N);
					ShowCellAndSideCells(vRow, vCol, E, vLevel + 1, vDepth + 1, E);
					ShowCellAndSideCells(vRow, vCol, S, vLevel + 1, vDepth + 1, S);
					ShowCellAndSideCells(vRow, vCol, W, vLevel + 1, vDepth + 1, W);
		
				}
			}
			else {
		
				// Swapping the two directions on each step makes the walk alternate between them;
				// the level rises each time, but nothing here limits it, so only a wall ends the
				// walk.
				ShowCellAndSideCells(vRow, vCol, vNextDir, vLevel + 1, 1, vDirection);
		
			}
		}
	}
	
	
	
	/// <summary>
	/// Steps one cell in vDirection only if that side has no wall bit, then continues via ShowCell.
	/// The maze's outer walls are never removed, so the step cannot leave the grid.
	/// </summary>
	public virtual void  ShowCellAndSideCells (int  vRow, int  vCol, int  vDirection, int  vLevel, int  vDepth, int  vNextDir){
		if((GlobalVars.Maze[vRow,vCol] & vDirection) == 0){
	 	
			if(vDirection == N)
				vRow--;
			else if(vDirection == E)
				vCol++;
			else if(vDirection == S)
				vRow++;
			else if(vDirection == W)
				vCol--;
			
			ShowCell(vRow, vCol,vLevel, vDirection, vDepth, vNextDir);
		}
	}
	
	
	/// <summary>
	/// Builds a path from the player's current cell to the bottom-right cell, replaces any drawn
	/// hint with it, and starts the hint timer. Update later clears it and brings the button back.
	/// </summary>
	public virtual void  Solve (){
		
		int  i;
		int  j;
		
		//For drawing solution --> drawsolution()
		SolPath = new int[ROWS*COLS, 2];
	
		// Both arrays are rebuilt for every call, so no search state survives from an earlier
		// hint.
		StackCells = new int[ROWS*COLS, 4];
		
		for (i = 0; i < ROWS*COLS; i++) {
			for (j = 0; j < 2; j++) {
				SolPath[i,j]=-1;
			}
		}
		
		for (i = 0; i < ROWS*COLS; i++) {
			for (j = 0; j < 4; j++) {
				StackCells[i,j]=0;
			}
		}
		
		// Starting point of the user
		
		SolPath[0,0] = GetMazeCoord(oFirstPerson.transform.position.x,oFirstPerson.transform.position.z,"y");
		SolPath[0,1] = GetMazeCoord(oFirstPerson.transform.position.x,oFirstPerson.transform.position.z,"x");
		
		// Goal must be cleared first; if it were left at 1, SolveRecursion would stop at once.
		Goal = 0;
		
		//  Call to recursive function
		SolveRecursion(0);
		
		// Draw solution to SOLUTION Position.
		ClearSol();
		
		// Markers start hidden; ShowCell reveals each one when its cell becomes visible.
		DrawSolution();
		
		// The hint's button hides until Update's timers have run out.
		GlobalVars.IsSolutionPlaying = true;
		GlobalVars.CanUseSol = false;
		BtnSol.SetActiveRecursively(false);
		 
	}
	
	
	/// <summary>
	/// Destroys every hint marker and resets the step grid to 0. With ROWS and COLS still 0, as on
	/// the first StartNew, it does nothing.
	/// </summary>
	public virtual void  ClearSol (){
		
		for (int  i=0; i <ROWS*COLS; i++) {
		Destroy(mAllMapSol[i]);
		Destroy(mAllCubeSol[i]);
	
		}
		
		for (int  row=0; row <ROWS; row++) {
			for (int  col=0; col <COLS; col++) {
				mAllCubeSolGrid[row, col] = 0;
			}
		}
		
	}
	
	
	/// <summary>
	/// Turns path steps into markers, starting at step 1 so the player's own cell gets none. It
	/// returns on reaching the goal cell because steps past the goal can still hold cells from dead
	/// ends tried earlier.
	/// </summary>
	public virtual void  DrawSolution (){
		
		for (int  i=1; i <ROWS*COLS-1; i++) {
			
			if(SolPath[i,0] == GlobalVars.MaxSize-1 && SolPath[i,1] == GlobalVars.MaxSize-1) {
				return;
			}
			
			if(SolPath[i,0] != -1) {
			
				// Records the step index so that ShowCell can find this cell's marker later.
				mAllCubeSolGrid[SolPath[i,0], SolPath[i,1]] = i;
				mAllMapSol[i] = Instantiate(MapSol, new Vector3(GetWorldCoord(SolPath[i,1],"x"),11.3f,GetWorldCoord(SolPath[i,0],"y")), Quaternion.identity) as GameObject;
				
				mAllCubeSol[i] = Instantiate(CubeSol, new Vector3(GetWorldCoord(SolPath[i,1],"x"),0.2f,GetWorldCoord(SolPath[i,0],"y")), Quaternion.identity) as GameObject;
				
				// Parenting the marker to the cell cube makes it switch on and off with that cube.
				mAllCubeSol[i].transform.parent = mAllCubes[SolPath[i,0], SolPath[i,1]].transform;
				
				mAllCubeSol[i].SetActiveRecursively(false);
	
			}
		}
	}
	
	
	/// <summary>
	/// Depth-first search that tries E, then S, then N, then W from step i, writes each move into
	/// step i+1 and recurses. After each branch it checks for the goal again, so a success deep in
	/// the search stops every level above. Example: moving east from (2,3) writes (2,4) as step i+1
	/// and flags its W side, so that step cannot go straight back.
	/// </summary>
	public virtual void   SolveRecursion (int  i){
		
		// The goal is the bottom-right cell, (MaxSize-1, MaxSize-1).
		if((SolPath[i,0]==GlobalVars.MaxSize-1 && SolPath[i,1]==GlobalVars.MaxSize-1) || Goal == 1) {
			Goal = 1;
			GoBack = 0;
		}
		else {
			GoBack = 1; 
			
			// E
	
			if(((GlobalVars.Maze[SolPath[i,0],SolPath[i,1]] & E) != 0) || StackCells[i,1]==1) {
			
				StackCells[i,1]= 1;
			}
			else {
				// An open east side lets the search move one column right; the flag on the new
				// step's W side blocks the step straight back.
				SolPath[i+1,0] = SolPath[i,0]; SolPath[i+1,1] = SolPath[i,1] + 1; 
				StackCells[i,1] = 1;
				StackCells[i+1,3] = 1;
				GoBack = 0;
				SolveRecursion(i+1);
	
				
			}
			if((SolPath[i,0]==GlobalVars.MaxSize-1 && SolPath[i,1]==GlobalVars.MaxSize-1) || Goal == 1) {
				Goal = 1;
				GoBack = 0;
			}
			else {	
				// S
				if(((GlobalVars.Maze[SolPath[i,0],SolPath[i,1]] & S) != 0) || StackCells[i,2]==1) {
				
					StackCells[i,2]= 1;
				}
				else {
					SolPath[i+1,0] = SolPath[i,0] + 1; SolPath[i+1,1] = SolPath[i,1]; 
					StackCells[i,2] = 1;
					StackCells[i+1,0] = 1;
					GoBack = 0;
					SolveRecursion(i+1);
				}
				
				if((SolPath[i,0]==GlobalVars.MaxSize-1 && SolPath[i,1]==GlobalVars.MaxSize-1) || Goal == 1) {
					Goal = 1;
					GoBack = 0;
				}
				else {	
					// N
					if((GlobalVars.Maze[SolPath[i,0],SolPath[i,1]] & N) != 0 || StackCells[i,0]==1) {
						StackCells[i,0]= 1;
					}
					else {
						SolPath[i+1,0] = SolPath[i,0] - 1; SolPath[i+1,1] = SolPath[i,1]; 
						StackCells[i,0] = 1;
						StackCells[i+1,2] = 1;
						GoBack = 0;
						SolveRecursion(i+1);
					}
					
					if((SolPath[i,0]==GlobalVars.MaxSize-1 && SolPath[i,1]==GlobalVars.MaxSize-1) || Goal == 1) {
						Goal = 1;
						GoBack = 0;
					}
					else {
						// W 
						if((GlobalVars.Maze[SolPath[i,0],SolPath[i,1]] & W) != 0 || StackCells[i,3]==1) {
							StackCells[i,3]= 1;
						}
						else {
							SolPath[i+1,0] = SolPath[i,0]; SolPath[i+1,1] = SolPath[i,1] - 1; 
							StackCells[i,3] = 1;
							StackCells[i+1,1] = 1;
							GoBack = 0;
							SolveRecursion(i+1);
						}
						
						if((SolPath[i,0]==GlobalVars.MaxSize-1 && SolPath[i,1]==GlobalVars.MaxSize-1) || Goal == 1) {
							Goal = 1;
							GoBack = 0;
						}
						else {
						
							// If no move was made from this step, all its flags are cleared, so a
							// later visit along another route can explore it again.
							if(GoBack == 1) {
								//remove cellule==1
								StackCells[i,0] = 0;
								StackCells[i,1] = 0;
								StackCells[i,2] = 0;
								StackCells[i,3] = 0;	
							}
						}
					}
				}
			}
		}
	}
	

	//This function is executed each time there is an update in Dynamic Setting options
	public virtual void  StartNew (int  vSize){ 
		
		//First clear all the objects
		ClearMaze();
		// These clears use the previous maze's ROWS and COLS, so they must run before compute
		// overwrites them.
		ClearSol();
		
		// The grid size comes from GlobalVars.MaxSize; vSize is used only to count static objects.
		mAllCubes = new GameObject[(int)GlobalVars.MaxSize, (int)GlobalVars.MaxSize];
							
		mAllMaps = new GameObject[(int)GlobalVars.MaxSize, (int)GlobalVars.MaxSize];
		
		
		mAllMapSol = new GameObject[(int)(GlobalVars.MaxSize*GlobalVars.MaxSize)];
		mAllCubeSol = new GameObject[(int)(GlobalVars.MaxSize*GlobalVars.MaxSize)];
		
		mAllCubeSolGrid = new int[(int)GlobalVars.MaxSize, (int)GlobalVars.MaxSize];
			
		// SetTopCamera must run before SetPlaneSize, which measures the screen through topCamera.
		SetTopCamera();
		
		SetPlaneSize();
		
		// Example: a size of 10 at 100 percent gives 10*10*100/100 = 100 objects; integer division
		// rounds down.
		GlobalVars.NbrOfStaticObj = (vSize*vSize*MaxPctStatObjects)/100;
		mStaticObj = new GameObject[GlobalVars.NbrOfStaticObj];
		
		compute();
		
		DrawMaze();
	
		MapFlag.transform.position = new Vector3(GetWorldCoord(GlobalVars.MaxSize-1,"x"), MapFlag.transform.position.y, MapFlag.transform.position.z);
		MapFlag.transform.position = new Vector3(MapFlag.transform.position.x, MapFlag.transform.position.y, GetWorldCoord(GlobalVars.MaxSize-1,"y"));
	    
		
		MapMe.transform.position = new Vector3(GetWorldCoord(0,"x"), MapMe.transform.position.y, MapMe.transform.position.z);
		MapMe.transform.position = new Vector3(MapMe.transform.position.x, MapMe.transform.position.y, GetWorldCoord(0,"y"));
	    
		
		// The player starts at cell (0,0), and the exit and flag mark the opposite corner, which
		// is Solve's goal.
		oFirstPerson.transform.position = new Vector3(GetWorldCoord(0,"x"), oFirstPerson.transform.position.y, oFirstPerson.transform.position.z);
		oFirstPerson.transform.position = new Vector3(oFirstPerson.transform.position.x, oFirstPerson.transform.position.y, GetWorldCoord(0,"y"));
		
		oExit.transform.position = new Vector3(GetWorldCoord(GlobalVars.MaxSize-1,"x"), oExit.transform.position.y, oExit.transform.position.z);
		oExit.transform.position = new Vector3(oExit.transform.position.x, oExit.transform.position.y, GetWorldCoord(GlobalVars.MaxSize-1,"y"));
		
		// VisibleCell is sized for every cell and marked empty, so the first Refresh has nothing
		// to hide.
		VisibleCell = new int[(int)(GlobalVars.MaxSize * GlobalVars.MaxSize), 2];
		
		for (int  i=0; i <GlobalVars.MaxSize * GlobalVars.MaxSize; i++) {
			
		
			for (int j = 0; j < 2; j++) {
		   
				VisibleCell[i,j]=-1;
			}
		}
		
		
			
	}
	
	
	/// <summary>
	/// Sets the map camera's zoom and z offset for the listed grid sizes; any other size leaves the
	/// camera unchanged.
	/// </summary>
	public virtual void  SetTopCamera (){
		
		float size = GlobalVars.MaxSize;
		
		if(size == 5) {
			
			topCamera.orthographicSize = 34;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -5); 
		}
		else if(size == 7) {
			
			topCamera.orthographicSize = 50;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -9); 
			
		}
		else if(size == 10) {
			
			topCamera.orthographicSize = 65;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -10); 
		}
		else if(size == 14) {
			
			topCamera.orthographicSize = 100;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -20); 
		}
		else if(size == 20) {
			
			topCamera.orthographicSize = 145;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -30); 
		}
		else if(size == 30) {
			
			topCamera.orthographicSize = 205;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -35); 
		}
		else if(size == 40) {
			
			topCamera.orthographicSize = 280;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -40); 
		}
		else if(size == 50) {
			
			topCamera.orthographicSize = 350;
			topCamera.transform.position = new Vector3(topCamera.transform.position.x, topCamera.transform.position.y, -47); 
			
		}
		
	}
	
	/// <summary>
	/// Destroys the cube and map tile of every cell and sets the current cell to -1, which forces
	/// the next Update to refresh.
	/// </summary>
	public virtual void  ClearMaze (){
		
		for (int  row=0; row <ROWS; row++) {
		
			for (int  col=0; col <COLS; col++) {
		
		
				Destroy(mAllCubes[row,col]);
				Destroy(mAllMaps[row,col]);
		
			}
		
		}
		
		CurrentRow = -1;
		CurrentCol = -1;
		
		
	}
	
	/// <summary>
	/// Scales the plane's x and z to the grid size, then stretches the map background to cover the
	/// screen as seen by topCamera.
	/// </summary>
	public virtual void  SetPlaneSize (){
		
		mPlane.transform.localScale = new Vector3(GlobalVars.MaxSize, mPlane.transform.localScale.y, mPlane.transform.localScale.z);
		mPlane.transform.localScale = new Vector3(mPlane.transform.localScale.x, mPlane.transform.localScale.y, GlobalVars.MaxSize);
		
		
		
		
		Vector3 TopLeft;
		Vector3 BottomRight;
		
		// Two screen points one pixel apart, both 16 units deep, give the world size of a single
		// pixel.
		TopLeft = topCamera.ScreenToWorldPoint(new Vector3 (0, 0, 16));
        BottomRight = topCamera.ScreenToWorldPoint(new Vector3 (1, 1, 16));
		
		float BackgroundY;
		
		BackgroundY = 0;
		
		mMapBackground.transform.position = new Vector3(mMapBackground.transform.position.x, mMapBackground.transform.position.y, BackgroundY);
		mMapBackground.transform.position = new Vector3(BackgroundY, mMapBackground.transform.position.y, mMapBackground.transform.position.z);
		
			
		// The world size of one pixel times the screen width in pixels gives the width of the
		// whole view, which is then divided by 10 to get the scale.
		float tX = (BottomRight.x - TopLeft.x) * Screen.width / 10;
			
		mMapBackground.transform.localScale = new Vector3(tX, mMapBackground.transform.localScale.y, mMapBackground.transform.localScale.z);
		
		
		float tY = (BottomRight.z - TopLeft.z) * Screen.height / 10;
			
		mMapBackground.transform.localScale = new Vector3(mMapBackground.transform.localScale.x, mMapBackground.transform.localScale.y, tY);
		
		
	}
	
	
	/// <summary>
	/// Maps a column ("x") or row (any other vType) to a world coordinate 10 units per cell.
	/// Columns increase world x, while rows decrease world z, so row 0 is at the top of the map.
	/// </summary>
	public virtual float  GetWorldCoord (float x, string vType){
		
		float result =  0;
		if(vType == "x")
			result =  (GlobalVars.UnitSize/20 - GlobalVars.MaxSize/2 + x)*10;
		else
			result =  (GlobalVars.MaxSize/2 - GlobalVars.UnitSize/20 - x)*10;
		
		return result;
	}
	
	/// <summary>
	/// Inverse of GetWorldCoord: divides by 10, shifts by half the grid and floors. Example with
	/// MaxSize 10: world x -45 gives floor(-4.5+5) = 0, and world z 45 gives row floor(5-4.5) = 0.
	/// </summary>
	public virtual int  GetMazeCoord (float x, float y, string vType){
		
		int result =  0;
		if(vType == "x")
			result = (int)Mathf.Floor(x/10 + GlobalVars.MaxSize/2);
		else 
			result = (int)Mathf.Floor(GlobalVars.MaxSize/2 - y/10);
		
		return result;
	}
	
	
	
	/// <summary>
	/// Instantiates a hidden cube and a map tile for each cell based on its wall mask, groups the
	/// map tiles so they can be combined, then scatters static objects across the cells.
	/// </summary>
	public virtual void  DrawMaze (){
		//Declare the variables	
		int  row;
		int  col;
		// each maze cell contains the Direction of the Cube Start as an int
		int  CubeDirection;
		
		for (row=0; row <ROWS; row++) {
	
			for (col=0; col <COLS; col++) {
		
				CubeDirection = 0;
				
		    	//Specify the cube to draw in the 3D, according to the Direction written in arrays
				var D = GlobalVars.Maze[row,col];
				// Each mask picks a prefab by wall shape: CubeN for one wall, CubeNW for two
				// adjacent walls, CubeNS for two opposite walls, CubeSNE for three. A y rotation
				// in 90-degree steps then turns it to the right sides.
				if(D == 0){
		    		mAllCubes[row,col] = Instantiate(oCubeNone, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
	
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapNone, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
				
				}
				else if(D == N){
		    		mAllCubes[row,col] = Instantiate(oCubeN, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
	
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapN, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
				}
				else if(D == E){
		    		mAllCubes[row,col] = Instantiate(oCubeN, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					// An east wall is the north-wall prefab turned 90 degrees; south uses 180
					// degrees and west 270 degrees.
					mAllCubes[row,col].transform.Rotate(0, 90, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapN, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 90, 0);
						
				}
				else if(D == W){
		    		mAllCubes[row,col] = Instantiate(oCubeN, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 270, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapN, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 270, 0);
						
				}
				else if(D == S){
		    		mAllCubes[row,col] = Instantiate(oCubeN, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 180, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapN, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 180, 0);
						
				}
				else if(D == N+E){
		    		// The two-adjacent-wall prefab covers N+W unrotated; 90, 180 and 270 degrees
		    		// give N+E, E+S and W+S.
		    		mAllCubes[row,col] = Instantiate(oCubeNW, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 90, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapNW, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 90, 0);
						
				}
				else if(D == N+W){
		    		mAllCubes[row,col] = Instantiate(oCubeNW, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapNW, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
						
				}
				else if(D == N+S){
		    		// Opposite walls need only two forms: N+S unrotated and E+W at 90 degrees.
		    		mAllCubes[row,col] = Instantiate(oCubeNS, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapNS, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
						
				}
				else if(D == E+W){
		    		mAllCubes[row,col] = Instantiate(oCubeNS, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 90, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapNS, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 90, 0);
						
				}
				else if(D == E+S){
		    		mAllCubes[row,col] = Instantiate(oCubeNW, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 180, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapNW, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 180, 0);
						
				}
				else if(D == W+S){
		    		mAllCubes[row,col] = Instantiate(oCubeNW, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 270, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapNW, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 270, 0);
						
				}
				else if(D == N+E+W){
		    		// The three-wall prefab covers N+E+S unrotated; 90, 180 and 270 degrees give
		    		// S+E+W, N+S+W and N+E+W.
		    		mAllCubes[row,col] = Instantiate(oCubeSNE, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 270, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapSNE, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 270, 0);
						
				}
				else if(D == N+E+S){
		    		mAllCubes[row,col] = Instantiate(oCubeSNE, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapSNE, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
						
				}
				else if(D == N+S+W){
		    		mAllCubes[row,col] = Instantiate(oCubeSNE, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					mAllCubes[row,col].transform.Rotate(0, 180, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapSNE, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 180, 0);
						
				}
				
				
				else if(D == S+E+W){
		    		mAllCubes[row,col] = Instantiate(oCubeSNE, new Vector3(GetWorldCoord(col,"x"),CubeZPos,GetWorldCoord(row,"y")), Quaternion.identity) as GameObject;
					
					mAllCubes[row,col].transform.Rotate(0, 90, 0);
					
					//Draw cube in the 2D map
					mAllMaps[row,col] = Instantiate(oMapSNE, new Vector3(GetWorldCoord(col,"x"),11,GetWorldCoord(row,"y") + CubeDirection), Quaternion.identity) as GameObject;
					mAllMaps[row,col].transform.Rotate(0, 90, 0);
						
				}
					
				
				//Deactivate all rendering of the cubes
				mAllCubes[row,col].SetActiveRecursively(false);
				
				//Apply CombineChildren (Combine - Unity DOC) making groups of cubes, according to their line and column. 
				//This is for performances improvements (Number of batches displayed per images)
				if(row <= ROWS/3) {
				mAllMaps[row,col].transform.parent = oZZMap1.transform;
				}
				else if(row>ROWS/3 && row<=2*ROWS/3) {
					mAllMaps[row,col].transform.parent = oZZMap2.transform;
				}
				else {
					mAllMaps[row,col].transform.parent = oZZMap3.transform;
				}
					
			}
		}
		
		// Map tiles are split into three row bands before combining. For ROWS = 10, ROWS/3 is 3
		// and 2*ROWS/3 is 6, so the bands are rows 0-3, 4-6 and 7-9.
		CombineChildren _Combine= oZZMap1.GetComponent("CombineChildren") as CombineChildren;
		_Combine.Combine();
		
		_Combine= oZZMap2.GetComponent("CombineChildren") as CombineChildren;
		_Combine.Combine();
		
		_Combine= oZZMap3.GetComponent("CombineChildren") as CombineChildren;
		_Combine.Combine();
		
		int  i;
		
		// Each placement picks a random template and a random cell; cells can repeat, and
		// Random.Range with int bounds excludes the upper bound, so rows and columns run only from
		// 0 to ROWS-2 and 0 to COLS-2.
		if (StatObj!=null && StatObj.Length>0)
		{
			for (i=0; i <GlobalVars.NbrOfStaticObj; i++) {
				
				int idrow;
				int idcol;
				
				int statObjIndex;
				
				
				statObjIndex = UnityEngine.Random.Range(0, StatObj.Length);
				
				idrow = UnityEngine.Random.Range(0, ROWS-1);
				idcol = UnityEngine.Random.Range(0, COLS-1);
				
				mStaticObj[i] = Instantiate(StatObj[statObjIndex], new Vector3(GetWorldCoord(idcol,"x"), StatObj[statObjIndex].transform.position.y,GetWorldCoord(idrow,"y")), Quaternion.identity) as GameObject;
				
				// Parenting the object to the cell cube means it shows only when Refresh shows
				// that cell.
				mStaticObj[i].transform.parent = mAllCubes[idrow,idcol].transform;
				
				mAllCubes[idrow,idcol].SetActiveRecursively(false);
				
			}
			
			// The scene templates are hidden so that only the placed copies can appear.
			for (i=0; i <= StatObj.Length-1; i++)
			{
				StatObj[i].SetActiveRecursively(false);
			}
		}
		
	}
	
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so adding 1 makes end inclusive:
	/// randint(0, 3) returns 0 to 3.
	/// </summary>
	public virtual int  randint (int  beg, int  end){
		
		return UnityEngine.Random.Range(beg, end + 1);
		
	}
	
	
	/// <summary>
	/// Builds a square grid from GlobalVars.MaxSize, fills it with walls, carves passages, and
	/// opens the goal area. The order matters because each step reads the one before it.
	/// </summary>
	public virtual void  compute (){
		//Get The number of cells
		
		ROWS = (int)GlobalVars.MaxSize;
		COLS = (int)GlobalVars.MaxSize;
		
		//Init arrays
		
		init_cells();
		
		
		//Generate the maze
		
		generate_maze();
		
		
		//Add exits
		
		finish_maze();
		
	}
	
	
	/// <summary>
	/// Removes the four inner walls of the bottom-right 2x2 block, making an open room around the
	/// goal, then saves the maze. Each bit is subtracted only if it is set, so the mask stays
	/// valid. It needs at least 2 rows and 2 columns.
	/// </summary>
	public virtual void  finish_maze (){
		
		if((GlobalVars.Maze[ROWS-1,COLS-1] & W) != 0)
			GlobalVars.Maze[ROWS-1,COLS-1] = GlobalVars.Maze[ROWS-1,COLS-1] - W;
		
		if((GlobalVars.Maze[ROWS-1,COLS-1] & N) != 0)
			GlobalVars.Maze[ROWS-1,COLS-1] = GlobalVars.Maze[ROWS-1,COLS-1] - N;
		if((GlobalVars.Maze[ROWS-1,COLS-2] & E) != 0)
			GlobalVars.Maze[ROWS-1,COLS-2] = GlobalVars.Maze[ROWS-1,COLS-2] - E;
		if((GlobalVars.Maze[ROWS-1,COLS-2] & N) != 0)
			GlobalVars.Maze[ROWS-1,COLS-2] = GlobalVars.Maze[ROWS-1,COLS-2] - N;
		
		if((GlobalVars.Maze[ROWS-2,COLS-1] & W) != 0)
			GlobalVars.Maze[ROWS-2,COLS-1] = GlobalVars.Maze[ROWS-2,COLS-1] - W;
		if((GlobalVars.Maze[ROWS-2,COLS-1] & S) != 0)
			GlobalVars.Maze[ROWS-2,COLS-1] = GlobalVars.Maze[ROWS-2,COLS-1] - S;
		if((GlobalVars.Maze[ROWS-2,COLS-2] & E) != 0)
			GlobalVars.Maze[ROWS-2,COLS-2] = GlobalVars.Maze[ROWS-2,COLS-2] - E;
		if((GlobalVars.Maze[ROWS-2,COLS-2] & S) != 0)
			GlobalVars.Maze[ROWS-2,COLS-2] = GlobalVars.Maze[ROWS-2,COLS-2] - S;
		
		
		GlobalVars.instance.SaveMaze();
		
	}
	
	
	/// <summary>
	/// Starts every cell fully walled. generate_maze treats a value of 15 as unvisited.
	/// </summary>
	public virtual void  init_cells (){
		
		int  row;
		int  col;
	
		GlobalVars.Maze = new int[ROWS, COLS];
	
		
		for (row = 0; row < ROWS; row++) {
			
			for (col = 0; col < COLS; col++) {
				GlobalVars.Maze[row,col] = N + E + S + W;
			}
		}
		
		
		Stack = new int[ROWS* COLS, 2];
		
		for (row = 0; row < ROWS * COLS; row++) {
            for (col = 0; col < 2; col++) {
                Stack[row,col] = 0;
			}
		}
	}
	
	
	/// <summary>
	/// Depth-first maze carver with an explicit stack: from a random cell, it moves to a random
	/// fully walled neighbour, removes the shared wall on both sides and pushes the old cell; with
	/// no such neighbour, it pops back. It ends once all ROWS*COLS cells are visited, which makes
	/// every cell reachable. Here cX is a row and cY a column.
	/// </summary>
	public virtual void  generate_maze (){
		int  cellCtr;
		int  cX;
		int  cY;
		int  curRow;
		int  ncount;
		int  cellCount;
		int  row;
		
		int [] current= null;
		
		cX = randint(0, ROWS-1);
		cY = randint(0, COLS-1);
		
		// Remember the start point so we know when we've come full circle.
		current = new int[] { cX, cY };
		cellCtr = 1;
		cellCount =ROWS * COLS;
		
		curRow = 0;
		
		//[North, East, South, West] = [1,2,4,8]
		int [] transX= new int[] { -1, 0, 1, 0 };
		// The offsets are indexed N, E, S, W: transX changes the row and transY changes the
		// column.
		int [] transY= new int[] { 0, 1, 0, -1 };
		
		int [] arrayNeighborR = new int[4];
		int [] arrayNeighborC = new int[4];
		
		
		
		
		//**********************************
		while (cellCtr < cellCount ) {
			
		
			
			ncount = 0;
			for (row = 0; row < 4; row++) {
				
				
				cX = current[0] + transX[row];
				cY = current[1] + transY[row];
				
				// A neighbour counts only if it is inside the grid and still has all four walls,
				// which means no passage has reached it yet.
				if( 0 <= cX && cX < ROWS && 0 <= cY && cY < COLS && GlobalVars.Maze[cX,cY] == (N + E + S + W)) {
					
					arrayNeighborR[ncount] = cX;
					arrayNeighborC[ncount] = cY;
					
					ncount+=1;
					
				}
			}
			
			
			if(ncount > 0) {
				
				
				row = randint(0, ncount-1);
				
				// A neighbour in the same row is east or west. Example: current (2,3) and
				// neighbour (2,4) clears E on (2,3) and W on (2,4).
				if(arrayNeighborR[row] - current[0] == 0) {
				
					
					cX = arrayNeighborR[row];
					
					if(arrayNeighborC[row] > current[1]) {
					
					
						cY = current[1];
						
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - E;
						
						cY = arrayNeighborC[row];
						
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - W;
						
					}
					else {
					
						cY = current[1];
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - W;
						cY = arrayNeighborC[row];
						
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - E;
						
					}
				}
				else {
					
					cY = arrayNeighborC[row];
					
					if(arrayNeighborR[row] > current[0]) {
					
						cX = current[0];
						
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - S;
						
						cX = arrayNeighborR[row];
						
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - N;
					}
					else {
						
						cX = current[0];
						
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - N;
						
						cX = arrayNeighborR[row];
						
						GlobalVars.Maze[cX,cY] = GlobalVars.Maze[cX,cY] - S;
						
					}
					
				}
				
				// Pushes before moving. The index is increased first, so the first push goes to
				// entry 1.
				curRow += 1;
				Stack[curRow,0] = current[0];
				Stack[curRow,1] = current[1];
		
				current[0] = arrayNeighborR[row];
				current[1] = arrayNeighborC[row];
				
				cellCtr+=1;
				
				
			}
			else {
				
				// Dead end: go back to the cell that led here.
				current[0] = Stack[curRow,0];
				current[1] = Stack[curRow,1];
				curRow-=1;
			}
			
			
		}
		
	}
	
	
	/// <summary>
	/// Finds the templates and scene objects by name, hides the templates, marks the game as
	/// playing and builds the first maze. The player object must be found before StartNew, which
	/// moves it.
	/// </summary>
	public virtual void  Main (){
		
		oFirstPerson = GameObject.Find("First Person");
		oTapToMove = oFirstPerson.GetComponent("TapToMove") as TapToMove;
		oTapToMove.kInverse = GlobalVars.IsTabRevert;
		
		oCubeNS = GameObject.Find("CubeNS");
		oCubeNW = GameObject.Find("CubeNW");
		oCubeN = GameObject.Find("CubeN");
		oCubeNone = GameObject.Find("CubeNone");
		oCubeSNE = GameObject.Find("CubeSNE");
		
		oZZMap1 = GameObject.Find("ZZMap1");
		oZZMap2 = GameObject.Find("ZZMap2");
		oZZMap3 = GameObject.Find("ZZMap3");
		
		oMapNS = GameObject.Find("MapNS");
		oMapNW = GameObject.Find("MapNW");
		oMapN = GameObject.Find("MapN");
		oMapNone = GameObject.Find("MapNone");
		oMapSNE = GameObject.Find("MapSNE");
		
		mPlane = GameObject.Find("Plane");
		mMapBackground = GameObject.Find("MapBackground"); 
		
		
		//Init all the variables for first display
		oCubeNS.SetActiveRecursively(false);
		oCubeNW.SetActiveRecursively(false);
		oCubeN.SetActiveRecursively(false);
		oCubeNone.SetActiveRecursively(false);
		oCubeSNE.SetActiveRecursively(false);
		
		oMapNS.SetActiveRecursively(false);
		oMapNW.SetActiveRecursively(false);
		oMapN.SetActiveRecursively(false);
		oMapNone.SetActiveRecursively(false);
		oMapSNE.SetActiveRecursively(false);
		
		MapSol.SetActiveRecursively(false);
		CubeSol.SetActiveRecursively(false);
		
		BtnSol.SetActiveRecursively(false);
		
		
		GlobalVars.ActiveView = 0;
		
		GlobalVars.CurrentStatus = GameStatus.Playing;
		
		
		// The status is set to Playing first, so Update begins tracking and refreshing as soon as
		// the maze exists.
		StartNew((int)GlobalVars.MaxSize);
		
		
	}
}
