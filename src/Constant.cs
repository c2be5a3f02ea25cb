/*
 * Shared static values: the tag used to recognise the player, game state codes compared against
 * Player.gameState, speed figures, and language path prefixes with English as default.
 */
using UnityEngine;

public class Constant {
	public static string Player="Player";
	
	/// <summary>
	/// State codes are plain ints, so a check such as gameState==State_Normal compares against 1.
	/// </summary>
	public static int State_Pause=0;
	public static int State_Normal=1;
	public static int State_Gameover=2;
	public static int State_Ready=3;
	public static int State_Main=4;
	public static int State_Select=5;
	public static int State_Wait=6;
	public static int State_Score=7;
	public static int state_Exit=8;
	
	public static int MaxSpeed=250;
	public static int PLAYER_SPEED=150;
	
	public static string ENGLISH="en/";
	public static string CHINESE="zh/";
	public static string CUR_LANGUAGE=ENGLISH;
	
	
}
