/*
 * Tracks race order for a player and three bots. One instance sits on each racer's collider, and
 * the GameObject name tells it which racer it is. Each entry into a Start-tagged trigger adds to
 * that racer's static counter. When that makes the racer strictly ahead of the other three, it
 * takes the next value of the shared PlayerTimer._currentPos. A Generate method then ranks the
 * other three by their counters into the following values. Positions are capped at 4 before they
 * are written to the labels, and _currentPos wraps back to 1 once it passes 3.
 */
using UnityEngine;
using System.Linq;

public class MyCurrentPos : MonoBehaviour {
	public int _mycurrentPos;
	/// <summary>
	/// Cleared in Start, and set to true by CheckCurrentPositionVal whenever a ranking pass pushes
	/// the shared position counter past 3.
	/// </summary>
	public static bool _start;
	public UILabel _posLevel;
	public UILabel _posLevelbot1;
	public UILabel _posLevelbot2;
	public UILabel _posLevelbot3;
	/// <summary>
	/// Static, so all racers' instances share these four counts of Start-trigger entries. Each
	/// instance increments only its own racer's counter and reads the others.
	/// </summary>
	public static int wavePointCounterPlayer;
	public static int wavePointCounterBot1;
	public static int wavePointCounterBot2;
	public static int wavePointCounterBot3;
	// Use this for initialization
	void Start () {
		// Every instance runs this same reset, so the state at scene start does not depend on
		// which racer's Start runs first.
		_start = false;
		wavePointCounterPlayer = 0;
		wavePointCounterBot1 = 0;
		wavePointCounterBot2 = 0;
		wavePointCounterBot3 = 0;
		PlayerTimer._currentPos = 1;
		PlayerTimer._playerCurrentPos = 0;
		PlayerTimer._player1CurrentPos = 0;
		PlayerTimer._player2CurrentPos = 0;
		PlayerTimer._player3CurrentPos = 0;
	}

	void OnTriggerEnter(Collider _other){
		if(_other.gameObject.tag == "Start"){
			// The GameObject name picks which racer this instance stands for; with any other name,
			// Start-trigger entries do nothing.
			if(gameObject.name == "PlayerCollider"){
				wavePointCounterPlayer++;
				int[] wavePoints = new[]{wavePointCounterBot1, wavePointCounterBot2, wavePointCounterBot3};
				// Only a strict lead re-ranks anyone. A player count of 3 against bots at 2, 2 and
				// 1 passes, while 3 against a bot also at 3 leaves every position as it was.
				if(wavePointCounterPlayer > wavePoints.Max()){
					PlayerTimer._yourPos = PlayerTimer._currentPos;
					PlayerTimer._currentPos++;
					// _currentPos need not be 1 when a racer takes the lead, so assigned positions
					// can run past four. With _currentPos at 2 the others get 3, 4 and 5, and this
					// cap and the ones below show 5 as 4.
					if(PlayerTimer._yourPos >= 4){
						PlayerTimer._yourPos = 4;
					}
					_posLevel.text = PlayerTimer._yourPos.ToString();
					GenerateBotRank(wavePoints);
				}
			}else if(gameObject.name == "car1Collider"){
				wavePointCounterBot1++;
				int[] wavePoints1 = new[]{wavePointCounterPlayer, wavePointCounterBot2, wavePointCounterBot3};
				if(wavePointCounterBot1 > wavePoints1.Max()){
					PlayerTimer._player1Pos = PlayerTimer._currentPos;
					PlayerTimer._currentPos++;
					if(PlayerTimer._player1Pos >= 4){
						PlayerTimer._player1Pos = 4;
					}
					_posLevelbot1.text = PlayerTimer._player1Pos.ToString();
					GenerateOtherPlayerRankForPlayer1(wavePoints1);
				}
			}else if(gameObject.name == "car2Collider"){
				wavePointCounterBot2++;
				int[] wavePoints2 = new[]{wavePointCounterPlayer, wavePointCounterBot1, wavePointCounterBot3};
				// In the bot2 and bot3 branches, _currentPos advances after the label is written
				// rather than before; the stored position is the same.
				if(wavePointCounterBot2 > wavePoints2.Max()){
					PlayerTimer._player2Pos = PlayerTimer._currentPos;
					if(PlayerTimer._player2Pos >= 4){
						PlayerTimer._player2Pos = 4;
					}
					_posLevelbot2.text = PlayerTimer._player2Pos.ToString();
					PlayerTimer._currentPos++;
					GenerateOtherPlayerRankForPlayer2(wavePoints2);
				}
			}else if(gameObject.name == "car3Collider"){
				wavePointCounterBot3++;
				int[] wavePoints3 = new[]{wavePointCounterPlayer, wavePointCounterBot1, wavePointCounterBot2};
				if(wavePointCounterBot3 > wavePoints3.Max()){
					PlayerTimer._player3Pos = PlayerTimer._currentPos;
					if(PlayerTimer._player3Pos >= 4){
						PlayerTimer._player3Pos = 4;
					}
					_posLevelbot3.text = PlayerTimer._player3Pos.ToString();
					PlayerTimer._currentPos++;
					GenerateOtherPlayerRankForPlayer3(wavePoints3);
				}
			}
		}
	}

	/// <summary>
	/// Wraps the counter after a ranking pass and raises the start flag. A pass that began at 1
	/// gives positions 1 to 4 and leaves _currentPos at 4, which this resets to 1.
	/// </summary>
	void CheckCurrentPositionVal(){
		if(PlayerTimer._currentPos > 3){
			PlayerTimer._currentPos = 1;
			_start = true;
		}
	}

	/// <summary>
	/// Also wraps the counter on every frame but leaves _start alone, so any value above 3 is back
	/// to 1 by the next Update.
	/// </summary>
	void Update(){
		if(PlayerTimer._currentPos > 3){
			PlayerTimer._currentPos = 1;
		}
	}

	/// <summary>
	/// Places the three bots after the player, who has just taken the lead; wavePoints holds the
	/// bots' counters. The first bot matching their maximum takes the next position, and the other
	/// two are ordered by comparing their counters. For example, with _currentPos at 2 and bots at
	/// 2, 2 and 1, bot1 gets 2 and bot2 beats bot3 for 3. Bot3 gets 4, and _currentPos resets from
	/// 4 to 1.
	/// </summary>
	void GenerateBotRank(int[] wavePoints){
		// Branch order breaks ties for the top bot: bot1 wins over bot2, and bot2 over bot3, when
		// their counters are equal.
		if(wavePointCounterBot1 >= wavePoints.Max()){
			PlayerTimer._player1Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			// The comparison is strict, so when bot2 and bot3 are level, bot3 is placed ahead.
			if(wavePointCounterBot2 > wavePointCounterBot3){
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterBot2 >= wavePoints.Max()){
			PlayerTimer._player2Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot1 > wavePointCounterBot3){
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterBot3 >= wavePoints.Max()){
			PlayerTimer._player3Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot1 > wavePointCounterBot2){
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}
		// The caller has already written the player's label, so only the three bot labels are
		// capped and refreshed here.
		if(PlayerTimer._player1Pos >= 4){
			PlayerTimer._player1Pos = 4;
		}
		_posLevelbot1.text = PlayerTimer._player1Pos.ToString();
		if(PlayerTimer._player2Pos >= 4){
			PlayerTimer._player2Pos = 4;
		}
		_posLevelbot2.text = PlayerTimer._player2Pos.ToString();
		if(PlayerTimer._player3Pos >= 4){
			PlayerTimer._player3Pos = 4;
		}
		_posLevelbot3.text = PlayerTimer._player3Pos.ToString();
	}
	/// <summary>
	/// Same ranking as GenerateBotRank, run when bot1 takes the lead. wavePoints holds the
	/// player's, bot2's and bot3's counters, and those racers fill the positions after bot1. Ties
	/// for the top go to bot2, then bot3, then the player.
	/// </summary>
	void GenerateOtherPlayerRankForPlayer1(int[] wavePoints){
		if(wavePointCounterBot2 >= wavePoints.Max()){
			PlayerTimer._player2Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			// The comparison is strict, so when bot3 and the player are level, the player is
			// placed ahead of bot3.
			if(wavePointCounterBot3 > wavePointCounterPlayer){
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._yourPos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._yourPos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterBot3 >= wavePoints.Max()){
			PlayerTimer._player3Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot2 > wavePointCounterPlayer){
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._yourPos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._yourPos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterPlayer >= wavePoints.Max()){
			PlayerTimer._yourPos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot3 > wavePointCounterBot2){
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}
		if(PlayerTimer._yourPos >= 4){
			PlayerTimer._yourPos = 4;
		}
		_posLevel.text = PlayerTimer._yourPos.ToString();
		if(PlayerTimer._player2Pos >= 4){
			PlayerTimer._player2Pos = 4;
		}
		_posLevelbot2.text = PlayerTimer._player2Pos.ToString();
		if(PlayerTimer._player3Pos >= 4){
			PlayerTimer._player3Pos = 4;
		}
		_posLevelbot3.text = PlayerTimer._player3Pos.ToString();
	}

	/// <summary>
	/// Ranking after bot2 takes the lead. The others are bot1, bot3 and the player, and ties for
	/// the top go to bot1, then bot3, then the player.
	/// </summary>
	void GenerateOtherPlayerRankForPlayer2(int[] wavePoints){
		if(wavePointCounterBot1 >= wavePoints.Max()){
			PlayerTimer._player1Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot3 > wavePointCounterPlayer){
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._yourPos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._yourPos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterBot3 >= wavePoints.Max()){
			PlayerTimer._player3Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot1 > wavePointCounterPlayer){
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._yourPos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._yourPos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterPlayer >= wavePoints.Max()){
			PlayerTimer._yourPos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot3 > wavePointCounterBot1){
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player3Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}
		if(PlayerTimer._yourPos >= 4){
			PlayerTimer._yourPos = 4;
		}
		_posLevel.text = PlayerTimer._yourPos.ToString();
		if(PlayerTimer._player1Pos >= 4){
			PlayerTimer._player1Pos = 4;
		}
		_posLevelbot1.text = PlayerTimer._player1Pos.ToString();
		if(PlayerTimer._player3Pos >= 4){
			PlayerTimer._player3Pos = 4;
		}
		_posLevelbot3.text = PlayerTimer._player3Pos.ToString();
	}

	/// <summary>
	/// Ranking after bot3 takes the lead; ties for the top among bot1, bot2 and the player go to
	/// bot1 first, then bot2.
	/// </summary>
	void GenerateOtherPlayerRankForPlayer3(int[] wavePoints){
		if(wavePointCounterBot1 >= wavePoints.Max()){
			PlayerTimer._player1Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot2 > wavePointCounterPlayer){
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._yourPos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._yourPos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterBot2 >= wavePoints.Max()){
			PlayerTimer._player2Pos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot1 > wavePointCounterPlayer){
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._yourPos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._yourPos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}else if(wavePointCounterPlayer >= wavePoints.Max()){
			PlayerTimer._yourPos = PlayerTimer._currentPos;
			PlayerTimer._currentPos++;
			if(wavePointCounterBot1 > wavePointCounterBot2){
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
			}else{
				PlayerTimer._player2Pos = PlayerTimer._currentPos;
				PlayerTimer._currentPos++;
				PlayerTimer._player1Pos = PlayerTimer._currentPos;
			}
			CheckCurrentPositionVal();
		}
		if(PlayerTimer._yourPos >= 4){
			PlayerTimer._yourPos = 4;
		}
		_posLevel.text = PlayerTimer._yourPos.ToString();
		if(PlayerTimer._player1Pos >= 4){
			PlayerTimer._player1Pos = 4;
		}
		_posLevelbot1.text = PlayerTimer._player1Pos.ToString();
		if(PlayerTimer._player2Pos >= 4){
			PlayerTimer._player2Pos = 4;
		}
		_posLevelbot2.text = PlayerTimer._player2Pos.ToString();
		CheckCurrentPositionVal();
	}
}
