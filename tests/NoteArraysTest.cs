using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 12: NoteArrays spells each scale, sounds it through its key signature and places it on the clef.</summary>
public class NoteArraysTest {
	// Letter, written accidental (# b n) and octave of each note.
	static string Written(int scale, int root, Clefs clef) {
		string[] marks = { "", "#", "b", "n" };
		return string.Join(" ", NoteArrays.GetScaleInClef(scale, root, clef, false).Select(n => n.Note + marks[(int)n.Accident] + n.Octave));
	}

	[Fact]
	public void MinorRespellsThroughItsSignatureAndSpecialsWriteEveryAccidental() {
		// G# harmonic minor (five sharps): F## is written as G with a natural.
		Assert.Equal("G3 A3 B3 C4 D4 E4 Gn4 G4", Written(3, 10, Clefs.Treble));
		Assert.Equal("C3 Eb3 F3 F#3 G3 Bb3 C4", Written(16, 0, Clefs.Treble));
		Assert.Equal("D3 E3 F#3 G#3 A#3 B#3 D4", Written(12, 1, Clefs.Treble));
	}

	[Fact]
	public void SoundIndexAddsTheSignature() {
		// C Dorian (three flats): E and B are written plain, A gets a natural, and Eb3, Bb3 sound.
		Assert.Equal("C3 D3 E3 F3 G3 An3 B3 C4", Written(6, 0, Clefs.Treble));
		string Sound(int index) => NoteArrays.AllNotes[NoteArrays.GetSoundIndexInScale(6, 0, index, Clefs.Treble, false)].ToString();
		Assert.Equal("D Sharp 3", Sound(2));
		Assert.Equal("A None 3", Sound(5));
		Assert.Equal("A Sharp 3", Sound(6));
	}

	[Fact]
	public void RootStandsAtTheLowestOctaveFromTheFirstLedgerLine() {
		// Major roots C, D, E, B on treble (C3..B3), bass (E1..D2) and alto (D2..C3).
		int[] roots = { 0, 1, 2, 6 };
		string Roots(Clefs clef) => string.Join(" ", roots.Select(r => Written(0, r, clef).Split(' ')[0]));
		Assert.Equal("C3 D3 E3 B3", Roots(Clefs.Treble));
		Assert.Equal("C2 D2 E1 B1", Roots(Clefs.Bass));
		Assert.Equal("C3 D2 E2 B2", Roots(Clefs.Alto));
	}
}
