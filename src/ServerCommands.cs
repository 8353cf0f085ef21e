using UnityEngine;

public partial class Server
{
	/// <summary>
	/// Handles one command from a seat, as SeatAvatar writes it: a letter, the seat, then
	/// "|"-separated fields. "A2|5|495" is seat 2 posting a blind of 5 with 495 left. A blind, B
	/// open, C check, E raise, J call and F fold carry seat|bet|balance; G show carries seat|cards
	/// and H muck seat|0. The caller moves the turn on afterwards.
	/// </summary>
	public virtual void clientHandleCommand(string str)
	{
		if (str.Length < 2)
			return;
		string command = str.Substring(0,1);
		string[] fields = str.Substring(1).Split("|"[0]);
		int playerseat = UnityScript.Lang.UnityBuiltins.parseInt(fields[0]);
		string amount = "0";
		string bankAfter = "0";
		if (fields.Length > 1)
			amount = fields[1];
		if (fields.Length > 2)
			bankAfter = fields[2];
		int bet = UnityScript.Lang.UnityBuiltins.parseInt(amount);
		if (command == "B" || (command == "E" && bet > maxBet))	// a bet or a raise: those who checked must act again
			for (int _i = 0; _i < players.Length; _i++)
				if (players[_i])
					players[_i].didCheck = false;

		if (command == "A")		// blind: the first is the small blind, the second the big blind
			{
			if (blindsontable == "false")
				blindsontable = "almost";
			else if (blindsontable == "almost")
				blindsontable = "true";
			maxBet = bet;
			}
		else if (command == "B")	// open
			{
			openThis(playerseat, amount, bankAfter);
			}
		else if (command == "C")	// check: the round may close on it once every seat with chips has checked
			{
			justchecked = checkedOut(gameID);
			}
		else if (command == "E")	// raise
			{
			// A raise capped by a short stack below the bet to answer is an all-in call; it must
			// not lower maxBet, or the others would be asked for less than the top bet.
			if (bet > maxBet)
				raiseThis(playerseat, amount, bankAfter);
			else
				seeThis(playerseat, amount, bankAfter);
			}
		else if (command == "J")	// call
			{
			seeThis(playerseat, amount, bankAfter);
			}
		else if (command == "F")	// fold: the seat drops its own status after sending
			{
			folduser(playerseat);
			}
		else if (command == "G")	// show: the pocket cards with the board give the hand
			{
			// The score is KEY|CARDS|NAME|VALUE.
			string[] score = players[playerseat].cardScoreThing.cardscore(theDeck() + amount).Split("|"[0]);
			showHand(playerseat, score[2]);
			showthecards(fields[0], amount, score[2], UnityScript.Lang.UnityBuiltins.parseInt(score[3]));
			}
		else if (command == "H")	// muck: out of the hand without showing
			{
			players[playerseat].myStatus = 0;
			muckuser(playerseat);
			}
		updateAllInCount();
	}
}
