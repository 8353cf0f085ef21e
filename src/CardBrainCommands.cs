using System;
using UnityEngine;
using UnityScript.Lang;

public partial class CardBrain
{
	/// <summary>
	/// Handles one command from a seat, as SeatAvatar writes it: a letter, the seat, then
	/// "|"-separated fields (A blind, B open, C check, E raise, J call, F fold: seat|bet|balance;
	/// G show: seat|cards; H muck: seat|0). maxBetSoFar is the top bet that allBetsAreIn waits
	/// for. The second blind makes its seat the extraRoundSeat, and that seat's next action
	/// awards the extra round that lets the pre-flop betting close.
	/// </summary>
	public virtual void clientHandleCommand(string str)
	{
		if (str.Length < 2)
		{
			return;
		}
		string command = str.Substring(0, 1);
		string[] fields = str.Substring(1).Split(char.Parse("|"));
		int playerseat = UnityBuiltins.parseInt(fields[0]);
		string amount = "0";
		string bankAfter = "0";
		if (fields.Length > 1)
		{
			amount = fields[1];
		}
		if (fields.Length > 2)
		{
			bankAfter = fields[2];
		}
		int bet = UnityBuiltins.parseInt(amount);
		if (command == "A")
		{
			if (blindsontable == "false")
			{
				blindsontable = "almost";
			}
			else if (blindsontable == "almost")
			{
				blindsontable = "true";
				extraRoundSeat = playerseat;
			}
			maxBet = bet;
			maxBetSoFar = bet;
			return;
		}
		awardExtraRound(playerseat);
		if (command == "B")
		{
			openThis(playerseat, amount, bankAfter);
			maxBet = bet;
			maxBetSoFar = bet;
		}
		else if (command == "C")
		{
			justchecked = true;
		}
		else if (command == "E")
		{
			raiseThis(playerseat, amount, bankAfter);
			// A short all-in below the top bet does not lower it.
			if (bet > maxBetSoFar)
			{
				maxBet = bet;
				maxBetSoFar = bet;
			}
		}
		else if (command == "J")
		{
			seeThis(playerseat, amount, bankAfter);
		}
		else if (command == "F")
		{
			folduser(playerseat);
		}
		else if (command == "G")
		{
			// flop holds the five board cards; the score is KEY|CARDS|NAME|VALUE.
			string[] score = players[playerseat].cardScoreThing.cardscore(flop.Substring(0, 5) + amount).Split(char.Parse("|"));
			showthecards(fields[0], amount, score[2], UnityBuiltins.parseInt(score[3]));
		}
		else if (command == "H")
		{
			players[playerseat].myStatus = 0;
			muckuser(playerseat);
		}
	}
}
