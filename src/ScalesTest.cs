/*
 * Declares the shared enums for game modes, notes, accidentals, clefs, intervals and scales, plus
 * a Unity component whose Start runs a fixed script of checks against NoteArrays and RomanDigits
 * when the scene starts. Each scale check builds an expected CompleteNote and compares the
 * returned note's letter, accidental and octave with it, one field at a time, through Test.Is.
 * Test turns every comparison into text, writes passes to the Unity log and failures as errors,
 * and never stops the run. Only an exception, such as indexing past the end of a short result
 * array, ends Start early.
 */
using UnityEngine;

public enum GameModes { Carrer, Practice }
public enum TrainingModes { Normal, Hearing }
public enum BGSOptions {BGS1, BGS2, BGS3, BGS4, Mute}
/// <summary>
/// Letter names in order from C, so ordinals 0 to 6 climb through one octave of natural notes.
/// </summary>
public enum Notes { C, D, E, F, G, A, B }
/// <summary>
/// None and Natural are separate values, and Start compares them by their enum names, so a returned
/// None never matches an expected Natural.
/// </summary>
public enum Accidents { None, Sharp, Flat, Natural}
public enum Clefs {Treble, Bass, Alto}
public enum IntervalQuality {Perfect, Major, Minor, Diminished, Augmented}
public enum InputModes {MajorMinor, Minors, GreekModes, Specials}
public enum Types {AllMelodic, AscMelodic, DescMelodic}
/// <summary>
/// The ordinals are the scale numbers that NoteArrays, Staff and the answer buttons use, so keep
/// this order stable.
/// </summary>
public enum Scales {
	/// <summary>
	/// Start passes bare ints such as 13 and 5 where NoteArrays takes a scale number; in this order
	/// those are Chromatic and Ionian, so inserting a member shifts every later number.
	/// </summary>
	DiatonicMajor,
	DiatonicMinor,
	NaturalMinor,
	HarmonicMinor,
	MelodicMinor,
	Ionian,
	Dorian,
	Phrygian,
	Lydian,
	Mixolydian,
	Aeolian,
	Locrian,
	WholeTones,
	Chromatic,
	MajorPentatonic,
	MinorPentatonic,
	BluesScale,
	Diminished,
	DominantDiminished,
	Augmented
}
/// <summary>
/// Keys in circle-of-fifths order, from Cb at ordinal 0, which has seven flats, to C at ordinal 7,
/// which has none; each next member adds one sharp or drops one flat.
/// </summary>
public enum Fifties
{
	Cb,
	Gb,
	Db,
	Ab,
	Eb,
	Bb,
	F,
	C,
	G,
	D,
	A,
	E,
	B,
	Fs,
	Cs
}

/// <summary>
/// Attach to an active GameObject in a scene: Unity calls Start once before the object's first
/// frame update, and that single call runs every check in order.
/// </summary>
public class ScalesTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Options is set before any NoteArrays call, and every expectation below was written with
		// these three values in place.
		Options.Mode = GameModes.Carrer;
		Options.Clef = Clefs.Treble;
		Options.InputMode = InputModes.MajorMinor;

		//convert note to position in staff
		CompleteNote expected = new CompleteNote(Notes.C, Accidents.None, 3);
		// The bass-clef call below repeats these arguments and expects the same C one octave
		// lower, in octave 2 instead of 3.
		CompleteNote result = NoteArrays.GetNoteForScale(0, 0, 0, Clefs.Treble, false);
		// Note and Accident are compared as enum names and Octave as an int, so each returned note
		// yields three separate OK or FAIL lines.
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.C, Accidents.None, 2);
		result = NoteArrays.GetNoteForScale(0, 0, 0, Clefs.Bass, false);
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.G, Accidents.Sharp, 3);
		result = NoteArrays.GetNoteForScale(1, 9, 1, Clefs.Treble, false);
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		CompleteNote noteE = new CompleteNote(Notes.E, Accidents.Sharp, 1);
		int position = 10;
		// Pins E sharp in octave 1 to index 10. The message says this is also F's index, but F
		// itself is not looked up here.
		int resultE = NoteArrays.GetIndexOfNote(noteE);
		Test.Is("non existing note E# is same as F", resultE, position);

		//Diatonic Major
		//Value is added to the scale note returned from array
		CompleteNote[] results = NoteArrays.GetScaleInClef(1, 11, Clefs.Treble, false);
		expected = new CompleteNote(Notes.A, Accidents.Sharp, 3);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.B, Accidents.Sharp, 3);
		result = results[1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		
		expected = new CompleteNote(Notes.C, Accidents.Sharp, 4);
		result = results[2];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.E, Accidents.Sharp, 4);
		// Index 3 is skipped. Index 4 expects E sharp rather than F, so the scale's spelling is
		// checked as well as its pitch.
		result = results[4];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.A, Accidents.Sharp, 4);
		// Reading the last element checks the top note without fixing the array length.
		result = results[results.Length - 1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		results = NoteArrays.GetScaleInClef(0, 9, Clefs.Treble, false);
		// Joins every note's ToString with " - " into one log line, leaving a trailing separator.
		// This line is only logged, not checked.
		string temp = string.Empty;
		foreach (CompleteNote note in results) {
			temp = temp + note.ToString() +" - ";
		}
		Debug.Log(temp);
		// With first argument 0 and second 9 the scale is expected to be spelled in flats: C flat
		// 3, then D flat 3, and C flat 4 as the last element.
		expected = new CompleteNote(Notes.C, Accidents.Flat, 3);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		
		expected = new CompleteNote(Notes.D, Accidents.Flat, 3);
		result = results[1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.C, Accidents.Flat, 4);
		result = results[results.Length - 1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		results = NoteArrays.GetScaleInClef(1, 11, Clefs.Treble, false);

		//Natural minor
		results = NoteArrays.GetScaleInClef(16, 3, Clefs.Bass, false);
		expected = new CompleteNote(Notes.F, Accidents.None, 1);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		results = NoteArrays.GetScaleInClef(16, 10, Clefs.Bass, false);
		expected = new CompleteNote(Notes.B, Accidents.None, 1);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		// FromInt is pinned for 1 to 12 only, which covers the subtractive forms IV and IX and the
		// additive forms up to XII.
		string roman = RomanDigits.FromInt(1);
		Test.Is("roman 1", roman, "I");

		roman = RomanDigits.FromInt(2);
		Test.Is("roman 2", roman, "II");
		
		roman = RomanDigits.FromInt(3);
		Test.Is("roman 3", roman, "III");

		roman = RomanDigits.FromInt(4);
		Test.Is("roman 4", roman, "IV");

		roman = RomanDigits.FromInt(5);
		Test.Is("roman 5", roman, "V");

		roman = RomanDigits.FromInt(6);
		Test.Is("roman 6", roman, "VI");

		roman = RomanDigits.FromInt(7);
		Test.Is("roman 7", roman, "VII");

		roman = RomanDigits.FromInt(8);
		Test.Is("roman 8", roman, "VIII");

		roman = RomanDigits.FromInt(9);
		Test.Is("roman 9", roman, "IX");

		roman = RomanDigits.FromInt(10);
		Test.Is("roman 10", roman, "X");

		roman = RomanDigits.FromInt(11);
		Test.Is("roman 11", roman, "XI");

		roman = RomanDigits.FromInt(12);
		Test.Is("roman 12", roman, "XII");

		// Descending counterpart of the A sharp scale above. It starts an octave higher at A sharp
		// 4, walks down G sharp 4 and F sharp 4, skips index 3, expects D sharp 4 at index 4 and
		// ends on A sharp 3.
		results = NoteArrays.GetScaleInClef(1, 11, Clefs.Treble, true);
		expected = new CompleteNote(Notes.A, Accidents.Sharp, 4);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.G, Accidents.Sharp, 4);
		result = results[1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.F, Accidents.Sharp, 4);
		result = results[2];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.D, Accidents.Sharp, 4);
		result = results[4];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.A, Accidents.Sharp, 3);
		result = results[results.Length - 1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		// Indices 0 to 12 are all read, so this call must return at least thirteen notes or an
		// IndexOutOfRangeException ends Start. Ascending semitones are expected to be spelled with
		// sharps: C, C sharp, D and so on up to C 4.
		results = NoteArrays.GetScaleInClef(13, 0, Clefs.Treble, false);
		expected = new CompleteNote(Notes.C, Accidents.None, 3);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.C, Accidents.Sharp, 3);
		result = results[1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.D, Accidents.None, 3);
		result = results[2];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.D, Accidents.Sharp, 3);
		result = results[3];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.E, Accidents.None, 3);
		result = results[4];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.F, Accidents.None, 3);
		result = results[5];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.F, Accidents.Sharp, 3);
		result = results[6];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.G, Accidents.None, 3);
		result = results[7];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.G, Accidents.Sharp, 3);
		result = results[8];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.A, Accidents.None, 3);
		result = results[9];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.A, Accidents.Sharp, 3);
		result = results[10];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.B, Accidents.None, 3);
		result = results[11];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.C, Accidents.None, 4);
		result = results[12];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		//Chromatic Desc
		Test.Case("Chromatic Desc");
		// The descending chromatic run is expected in flats rather than the sharps of the
		// ascending run: C 4, B, B flat, A, A flat and on down to C 3. The direction flag
		// therefore changes spelling as well as order.
		results = NoteArrays.GetScaleInClef(13, 0, Clefs.Treble, true);
		expected = new CompleteNote(Notes.C, Accidents.None, 4);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.B, Accidents.None, 3);
		result = results[1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.B, Accidents.Flat, 3);
		result = results[2];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.A, Accidents.None, 3);
		result = results[3];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.A, Accidents.Flat, 3);
		result = results[4];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.G, Accidents.None, 3);
		result = results[5];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.G, Accidents.Flat, 3);
		result = results[6];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.F, Accidents.None, 3);
		result = results[7];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.E, Accidents.None, 3);
		result = results[8];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.E, Accidents.Flat, 3);
		result = results[9];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.D, Accidents.None, 3);
		result = results[10];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.D, Accidents.Flat, 3);
		result = results[11];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.C, Accidents.None, 3);
		result = results[12];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
	
		//Test armatures
		Debug.Log("Testing armature...................");
		// These first-note checks use argument 5 with second arguments 0 and 1, expecting starts
		// on C 3 and D 3. For 1, the second note E 3 is checked as well.
		results = NoteArrays.GetScaleInClef(5, 0, Clefs.Treble, false);
		expected = new CompleteNote(Notes.C, Accidents.None, 3);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		
		results = NoteArrays.GetScaleInClef(5, 1, Clefs.Treble, false);
		expected = new CompleteNote(Notes.D, Accidents.None, 3);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		expected = new CompleteNote(Notes.E, Accidents.None, 3);
		result = results[1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		
		// GetArmatureForScale returns a plain int. These five cases pin its value for argument 5
		// with 0, 1, 9 and 14, and for 6 with 0. The -1 result shows that negative values are part
		// of its range.
		int armature = NoteArrays.GetArmatureForScale(5, 0, false);
		Test.Is("armature matches", armature, -1);
		armature = NoteArrays.GetArmatureForScale(5, 1, false);
		Test.Is("armature matches", armature, 3);
		armature = NoteArrays.GetArmatureForScale(5, 9, false);
		Test.Is("armature matches", armature, 12);
		armature = NoteArrays.GetArmatureForScale(5, 14, false);
		Test.Is("armature matches", armature, 2);
		armature = NoteArrays.GetArmatureForScale(6, 0, false);
		Test.Is("armature matches", armature, 4);
		//Scales tests
		results = NoteArrays.GetScaleInClef(6, 0, Clefs.Treble, false);
		// Expects exactly eight notes, of which only the first six are checked below.
		Test.Is("has right size", results.Length, 8);
		expected = new CompleteNote(Notes.C, Accidents.None, 3); //C
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		
		expected = new CompleteNote(Notes.D, Accidents.None, 3); //D
		result = results[1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.E, Accidents.None, 3); //E
		result = results[2];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.F, Accidents.None, 3); //F
		result = results[3];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		expected = new CompleteNote(Notes.G, Accidents.None, 3); //G
		result = results[4];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		// Index 5 expects Accidents.Natural rather than None, so this note must come back with an
		// explicit natural. Because names are compared, None here fails.
		expected = new CompleteNote(Notes.A, Accidents.Natural, 3); //A
		result = results[5];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);

		// Argument 13 with 8 is expected to start on A 3. The next call, with 7 and the descending
		// flag, is expected to end on F 3.
		results = NoteArrays.GetScaleInClef(13, 8, Clefs.Treble, false);
		expected = new CompleteNote(Notes.A, Accidents.None, 3);
		result = results[0];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
		
		results = NoteArrays.GetScaleInClef(13, 7, Clefs.Treble, true);
		expected = new CompleteNote(Notes.F, Accidents.None, 3);
		result = results[results.Length - 1];
		Test.Is("note parsed propperly", result.Note.ToString(), expected.Note.ToString());
		Test.Is("accident parsed propperly", result.Accident.ToString(), expected.Accident.ToString());
		Test.Is("octave parsed propperly", result.Octave, expected.Octave);
	}
	
	void DiatonicRangeTest() {

	}
}

/// <summary>
/// Static reporting helpers built on Debug.Log rather than assertions. Nothing is counted or
/// thrown, so the console output is the only record of failures.
/// </summary>
public class Test {

	/// <summary>
	/// Prints a dashed header line around the description to separate the groups of results.
	/// </summary>
	public static void Case (string testCaseDescription) {
		Debug.Log(" -- Case: " + testCaseDescription + " -----------------------------------");
	}

	/// <summary>
	/// Uses string == in C#, which compares contents, not references. A mismatch goes to
	/// Debug.LogError with the actual value before the expected one, and execution continues with
	/// the next check.
	/// </summary>
	public static void Is(string message, string value, string expected) {
		if (value == expected) {
			Debug.Log("OK: " + message + " is " + expected);
		}
		else {
			Debug.LogError("FAIL: " + message+ " is " + value + " but " + expected + " was expected!");
		}
	}

	/// <summary>
	/// Converts both ints to decimal text and reuses the string overload. Equal ints always format
	/// the same, so this matches numeric equality.
	/// </summary>
	public static void Is(string message, int value, int expected) {
		Test.Is(message, value.ToString(), expected.ToString());
	}

	/// <summary>
	/// Floats are compared by their default formatted text. Two values that format to the same
	/// string pass even if their bits differ, and the outcome follows the runtime's default float
	/// formatting.
	/// </summary>
	public static void Is(string message, float value, float expected) {
		Test.Is(message, value.ToString(), expected.ToString());
	}
}
