/*
 * Plain data holder for a note, its accident and its octave, with a space-separated text form.
 * Constructors given no octave leave it at 4, and those given no accident set it to None.
 */
using UnityEngine;


public class CompleteNote
{
	// Fields
	public Notes Note;
	public Accidents Accident;
	public int Octave = 4;
	//Built-in Constructor
	public CompleteNote(Notes paramnote)
	{
		Note = paramnote;
		Accident = Accidents.None;
	}
	// Building Constructor
	public CompleteNote(Notes paramnote, Accidents paramaccident)
	{
		Note = paramnote;
		Accident = paramaccident;
	}
	public CompleteNote(Notes paramnote, Accidents paramaccident, int paramoctave)
	{
		Note = paramnote;
		Accident = paramaccident;
		Octave = paramoctave;
	}
	public CompleteNote(Notes paramnote, int paramoctave)
	{
		Note = paramnote;
		Accident = Accidents.None;
		Octave = paramoctave;
	}
	// End Building Constructor
	
	// ToString
	public override string ToString()
	{
		return Note.ToString() + " " + Accident.ToString() + " " + Octave;
	}
}
