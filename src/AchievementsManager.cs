/*
 * Holds achievement ID strings as public static fields, grouped by prefix into game-over and
 * unlock achievements, plus two integer category codes. Its only behaviour is Process, which
 * writes a debug log line.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour
{

	private int CATEGORY_GAME_OVER = 1;
	private int CATEGORY_UNLOCK = 2;

	public static string ACHIEVEMENT_GAMEOVER_MUMBAI_KING = "YOUR_ACHIEVEMENT_ID_MUMBAI_KING";
	public static string ACHIEVEMENT_GAMEOVER_CHENNAI_KING = "YOUR_ACHIEVEMENT_ID_CHENNAI_KING";
	public static string ACHIEVEMENT_GAMEOVER_KOLKATTA_KING = "YOUR_ACHIEVEMENT_ID_KOLKATTA_KING";
	public static string ACHIEVEMENT_GAMEOVER_DELHI_KING = "YOUR_ACHIEVEMENT_ID_DELHI_KING";
	public static string ACHIEVEMENT_GAMEOVER_BENGALURU_KING = "YOUR_ACHIEVEMENT_ID_BENGALURU_KING";
	public static string ACHIEVEMENT_GAMEOVER_PUNE_KING = "YOUR_ACHIEVEMENT_ID_PUNE_KING";
	public static string ACHIEVEMENT_GAMEOVER_HYDERABAD_KING = "YOUR_ACHIEVEMENT_ID_HYDERABAD_KING";

	public static string ACHIEVEMENT_UNLOCK_CAR_SECOND = "YOUR_ACHIEVEMENT_ID_UNLOCK_CAR_SECOND";
	public static string ACHIEVEMENT_UNLOCK_CAR_ALL = "YOUR_ACHIEVEMENT_ID_UNLOCK_CAR_ALL";



	void Start()
	{

	}

	void Update()
	{

	}

	/// <summary>
	/// Takes a category code but does not read it; the call only logs that it was reached.
	/// </summary>
	public void Process(int CATEGORY)
	{
		Debug.Log("AchievementsManager Reached");

	}




}
