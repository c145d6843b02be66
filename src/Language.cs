/*
 * Holds the on-screen text for the menus in one of two languages, chosen at runtime by calling
 * SetPolish or SetEnglish. The menu code reads these public fields each frame. Until one of the
 * setters has run, every string field is null.
 */
using UnityEngine;

public class Language 
{
    /// <summary>
    /// The array is allocated here, so the setters only fill it. Slot 0 and slot 1 are looked up by
    /// a difficulty's levelNumber.
    /// </summary>
    public string[] difficulties = new string[2];
    public string HowToPlay;
    public string instruction;
    public string best;
    public string play;
    public string tryAgain;
    public string score;
	/// <summary>
	/// Like SetEnglish, this overwrites every field, so calling either setter switches the whole
	/// language at once.
	/// </summary>
	public void SetPolish ()
    {
        HowToPlay = "Jak grać";
        instruction = "W grze ekran został podzielony na 5 części. U góry ekranu pojawiają się kolorowe kulki, spadające z różną prędkością. Naszym zadaniem jest przewidywanie kolejności w jakiej białe kulki spadną na płot znajdujący się u dołu ekranu, a następnie dotykanie kolejnych części ekranu, na których dojdzie do kontaktu białych kulek z płotem. Interesują nas tylko białe - reszta nie.";
        best = "Rekord";
        difficulties[0] = "< Łatwy >";
        difficulties[1] = "< Trudny >";
        play = "Graj!";
        tryAgain = "Spróbuj ponownie";
        score = "Punkty";
    }

    public void SetEnglish()
    {
        HowToPlay = "How to play";
        instruction = "Screen is divided into 5 parts. There are coloured balls falling down. Your objective is to touch parts of the screen in the same order in which white balls will touch the fence on these parts of the screen. (don't care about not white balls)";
        best = "Best";
        difficulties[0] = "< Easy >";
        difficulties[1] = "< Hard >";
        play = "Play!";
        tryAgain = "Try again";
        score = "Score";
    }
}
