/*
 * Shows a randomly chosen scale as a row of notes on a staff, plays it note by note, and grades
 * the player's guess of which scale it was. Start measures the staff from scene transforms and
 * activates the answer buttons that match Options.InputMode. Shuffle draws a scale index and root,
 * gets the notes from NoteArrays, clones extra note transforms as needed, positions every note and
 * starts playback. InputMajorMinor compares the pressed button's scale with the drawn one, updates
 * Score and schedules the next Shuffle. Playback and answering share isPlayingNotes,
 * isShowingAnswer and currentNote, the single highlighted note.
 */
using UnityEngine;
using System.Collections;

public class Staff : MonoBehaviour {
	
	private const float NOTE_ACCIDENTED_OFFSET = 0.0157582f;
	private const float NOTE_DEGREE_ACCIDENT_X = -0.1837106f;
	private const float NOTE_DEGREE_NOACCIDENT_X = -0.1584241f;
	private const float NOTE_DEGREE_NEAR_X = -0.2283049f;
	private const float NOTE_ACCIDENT_OFFSET_NEAR_X = -0.2503659f;
	private const float NOTE_INTERVAL_ACCIDENT_OFFSET_NEAR_X = -0.2226643f;
	private const float MELODIC_TIME = 0.3f;
	
	/// <summary>
	/// These are staff indices as counted by GetNoteStaffIndex; UpdateAuxiliarLines shows auxiliary
	/// lines for indices above topSpaceIndex or below BOTTOM_SPACE_INDEX.
	/// </summary>
	private const int BOTTOM_SPACE_INDEX = 6;
	private const int TOP_SPACE_INDEX = 16;
	private const int TOP_SPACE_GRAND_INDEX = 28;
	private const int MIDDLE_C_INDEX = 17;

	private int completeSelectedInterval = 0;
		
	public Texture[] accidentTextures;
	public Texture[] armatureTextures;
	public float[] armatureY;
	
	public Transform note;
	public Transform noteAccident;
	public Transform noteSecond;
	public Transform noteSecondAccident;
	public Transform noteRef;
	public Transform armature;
	public Transform[] auxiliarLines;
	public Transform[] auxiliarLinesSecond;
	public AudioClip[] noteAudios;
	
	public Transform buttonsMajorMinor;
	public Transform buttonsMinors;
	public Transform[] buttonsGreekModes;
	public Transform[] buttonsSpecials;
	private Transform buttons;
	
	private CompleteNote rootNote;
	private CompleteNote intervalNote;
	
	private float noteSpacing;
	private float noteFloor;
	private float topSpaceIndex = TOP_SPACE_INDEX;
	private float degreeY;
	
	private bool isPlayingNotes;
	private bool isShowingAnswer;
	private int playingNoteIndex;
	
	private Transform currentNote;
	
	private float noteRootOriginalX;
	private float noteIntervalOriginalX;
	
	private int selectedScale;
	private int selectedRoot;
	private bool selectedDesc;
	
	private CompleteNote[] completeScale;
	
	/// <summary>
	/// notesList holds the cloned middle notes and only grows. allNotesList is rebuilt on each
	/// Shuffle in play order (root, middle notes, last note) so NoteOn can index it by scale
	/// position.
	/// </summary>
	private System.Collections.Generic.List<Transform> notesList = new System.Collections.Generic.List<Transform>();
	private System.Collections.Generic.List<Transform> allNotesList = new System.Collections.Generic.List<Transform>();
	
	void Start() {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		
		// The formula treats note as sitting at BOTTOM_SPACE_INDEX and noteRef at topSpaceIndex,
		// so their height difference is divided by the 10 steps between them.
		noteFloor = note.position.y;
		noteSpacing = (noteRef.position.y - noteFloor)/(topSpaceIndex - BOTTOM_SPACE_INDEX);
		noteRef.gameObject.SetActiveRecursively(false);
		// Lowers the floor by two steps per auxiliary line. With three lines it drops 6 steps, so
		// noteFloor + noteSpacing * 6 lands back on the note's original height.
		noteFloor -= (auxiliarLines.Length * 2 * noteSpacing);
		
		degreeY = note.transform.FindChild("Degree").position.y;
		
		noteIntervalOriginalX = noteSecond.position.x;
		noteRootOriginalX = note.position.x;
		
		switch(Options.InputMode) {
		case InputModes.MajorMinor:
			buttons = buttonsMajorMinor;
			break;
		case InputModes.Minors:
			buttons = buttonsMinors;
			break;
		case InputModes.GreekModes:
			buttons = buttonsGreekModes[Options.Variation];
			break;
		case InputModes.Specials:
			buttons = buttonsSpecials[Options.Variation];
			break;
		}
		
		buttons.gameObject.SetActiveRecursively(true);
		
		Vector3 pos = armature.position;
		// armatureY holds one height per clef, indexed by the Options.Clef value.
		pos.y = armatureY[(int) Options.Clef];
		armature.position = pos;
		
		armature.gameObject.SetActiveRecursively(false);
		Hide();
	}
	
	IEnumerator DelayedRightShuffle() {
		yield return new WaitForSeconds(Options.RightTime);
		Shuffle();
	}
	
	/// <summary>
	/// A miss is counted only once the error delay ends, whereas InputMajorMinor counts a hit
	/// immediately.
	/// </summary>
	IEnumerator DelayedWrongShuffle() {
		yield return new WaitForSeconds(Options.ErrorTime);
		Score.AddMiss();
		Shuffle();
	}
	
	/// <summary>
	/// Height comes from the note's staff index. Any sharp, flat or natural shows the accident
	/// sprite with its texture and shifts x by accidentOffset. The degree label and auxiliary lines
	/// are then updated for the new position.
	/// </summary>
	void PositionNote(Transform noteTransform, Transform accidentTransform, CompleteNote note, Accidents accident, float normalX, float accidentOffset, int degree) {
		int index = GetNoteStaffIndex(note);
		Vector3 notePos = noteTransform.position;
		notePos.y = noteFloor + noteSpacing * index;
		notePos.x = normalX;
		
		switch(accident) {
			case Accidents.None:
				accidentTransform.gameObject.SetActiveRecursively(false);
			break;
			case Accidents.Sharp:
				accidentTransform.gameObject.SetActiveRecursively(true);
				accidentTransform.renderer.material.mainTexture = accidentTextures[0];
				notePos.x += accidentOffset;
			break;
			case Accidents.Flat:
				accidentTransform.gameObject.SetActiveRecursively(true);
				accidentTransform.renderer.material.mainTexture = accidentTextures[1];
				notePos.x += accidentOffset;
			break;
			case Accidents.Natural:
				accidentTransform.gameObject.SetActiveRecursively(true);
				accidentTransform.renderer.material.mainTexture = accidentTextures[2];
				notePos.x += accidentOffset;
			break;
		}
		
		noteTransform.position = notePos;
		noteTransform.renderer.enabled = true;
		PositionDegree(noteTransform, degree);
		UpdateAuxiliarLines(noteTransform, note);
	}
	
	void PositionDegree(Transform noteTransform, int degree) {
		Transform degreeTr = noteTransform.FindChild("Degree");
		// The label is a child and moves with the note, so its y is reset to the stored degreeY to
		// keep all labels on one row.
		Vector3 pos = degreeTr.position;
		pos.y = degreeY;
		degreeTr.position = pos;
		
		TextMesh tm = degreeTr.GetComponent<TextMesh>();
		tm.text = RomanDigits.FromInt(degree);
	}
	
	/// <summary>
	/// Counts entries with no accident from the clef's starting offset until the first entry with
	/// the same Note and Octave; the accident is not compared.
	/// </summary>
	int GetNoteStaffIndex(CompleteNote note) {
		int index = 0;
		for(int i = NoteArrays.NoteOffsetForClef[(int) Options.Clef] ; i < NoteArrays.AllNotes.Length ; i++) {
			CompleteNote n = NoteArrays.AllNotes[i];
			if(n.Note == note.Note && n.Octave == note.Octave) break;
			if(n.Accident == Accidents.None) index++;
		}
		return index;
	}
	
	void SoundNote(int index) {
		audio.PlayOneShot(this.noteAudios[index]);
	}
	
	public void Shuffle() {
		isShowingAnswer = false;
		currentNote = note;
		NoteOff();
		
		// Integer Random.Range excludes its upper bound, so MajorMinor draws scale 0 or 1 and
		// Minors draws 2 to 4.
		switch(Options.InputMode) {
		case InputModes.MajorMinor:
			selectedScale = Random.Range(0, 2);
			break;
		case InputModes.Minors:
			selectedScale = Random.Range(2, 5);
			break;
		case InputModes.GreekModes:
			// Variations 1 and 2 pick from fixed subsets; any other variation draws from the whole
			// range, 5 to 11 here and 12 to 19 for specials.
			if(Options.Variation == 1) {
				int[] classicGreekModes = new int[] { 5, 8, 9 };
				selectedScale = classicGreekModes[Random.Range(0, classicGreekModes.Length)];				
			} else if(Options.Variation == 2) {
				int[] secondClassGreekModes = new int[] { 10, 6, 7, 11 };
				selectedScale = secondClassGreekModes[Random.Range(0, secondClassGreekModes.Length)];				
			} else {
				selectedScale = Random.Range(5, 12);
			}
			break;
		case InputModes.Specials:
			if(Options.Variation == 1) {
				int[] terceira = new int[] { 14, 15, 16, 12 };
				selectedScale = terceira[Random.Range(0, terceira.Length)];				
			} else if(Options.Variation == 2) {
				int[] menorMelodicoEModosResultantes = new int[] { 17, 18, 19, 13 };
				selectedScale = menorMelodicoEModosResultantes[Random.Range(0, menorMelodicoEModosResultantes.Length)];				
			} else {
				selectedScale = Random.Range(12, 20);
			}
			break;
		}
		
		// A root of -1 picks a random root index among those that NoteArrays.Scales lists for this
		// scale.
		if(Options.Root == -1) {
			selectedRoot = Random.Range(0, NoteArrays.Scales[selectedScale].Length);
		} else {
			selectedRoot = Options.Root;
		}
		selectedDesc = false;
		// DescMelodic always descends, while AllMelodic descends when Random.Range(0, 2) returns
		// 0, half the time.
		if(Options.Type == Types.DescMelodic || (Options.Type == Types.AllMelodic && Random.Range(0, 2) < 1)) {
			selectedDesc = true;
		}
		
		completeScale = NoteArrays.GetScaleInClef(selectedScale, selectedRoot, Options.Clef, selectedDesc);
		
		float intervalTweak = noteRootOriginalX;
		int armatureIndex = NoteArrays.GetArmatureForScale(selectedScale, selectedRoot, selectedDesc);
		// Pushes the first note past the key signature: armature index 0 or 1 adds .017 to x, and
		// index 2 or 3 adds .034.
		if(Options.TrainingMode == TrainingModes.Normal && armatureIndex > -1) {
			armature.gameObject.SetActiveRecursively(true);
			armature.renderer.material.mainTexture = armatureTextures[armatureIndex];
			
			intervalTweak += .017f * (Mathf.FloorToInt(armatureIndex / 2) + 1);
		} else {
			armature.gameObject.SetActiveRecursively(false);
		}
		
		Show();
		
		// Inicializa as notas da escala
		while(notesList.Count < completeScale.Length - 2) {
			// Clones are added until there is one per middle note, meaning every note except the
			// first and last. Each clone copies note's parent and transform, and NoteOff on it
			// resets it to black.
			Transform noteTransform = Instantiate(note, note.position, note.rotation) as Transform;
			noteTransform.parent = note.parent;
			noteTransform.position = note.position;
			noteTransform.rotation = note.rotation;
			noteTransform.localScale = note.localScale;
			
			currentNote = noteTransform;
			NoteOff();
			
			notesList.Add(noteTransform);
		}
		
		// Passed as the accident offset, so accidentals shift notes less as scales get longer; for
		// example, 8 notes give 0.1103074 / 7, about 0.0158.
		float midSpacing = 0.1103074f / (completeScale.Length - 1f);
		
		allNotesList.Clear();
		allNotesList.Add(note);
		
		rootNote = completeScale[0];
		Debug.Log("Selected: " + selectedScale + " " + selectedRoot);
		PositionNote(note, noteAccident, rootNote, rootNote.Accident, intervalTweak, midSpacing, 1);
		
		// Spreads the middle notes evenly between the root's x and the last note's x: middle note
		// i sits at intervalTweak + (i + 1) * midX.
		float midX = (noteIntervalOriginalX - intervalTweak) / (completeScale.Length - 1);
		for(int i = 0 ; i < completeScale.Length - 2 ; i++) {
			Transform noteTransform = notesList[i];
			noteTransform.gameObject.SetActiveRecursively(true);
			float normalX = intervalTweak + (i + 1) * midX;
			
			Transform accidentTransform = noteTransform.FindChild("Accident");
			CompleteNote note = completeScale[i + 1];
			
			// Middle notes count degrees from 2, and descending scales mirror them, so with 8
			// notes the first middle note shows 8 - 2 + 1 = 7.
			int degree = i + 2;
			if(selectedDesc) {
				degree = completeScale.Length - degree + 1;
			}
			
			PositionNote(noteTransform, accidentTransform, note, note.Accident, normalX, midSpacing, degree);
			allNotesList.Add(noteTransform);
		}
		
		// Hides clones left over from a longer earlier scale.
		for(int i = completeScale.Length - 2 ; i < notesList.Count ; i++) {
			Transform noteTransform = notesList[i];
			noteTransform.gameObject.SetActiveRecursively(false);
		}
		
		allNotesList.Add(noteSecond);
		intervalNote = completeScale[completeScale.Length - 1];
		PositionNote(noteSecond, noteSecondAccident, intervalNote, intervalNote.Accident, noteIntervalOriginalX, midSpacing, 1);
		
		Show();
		PlaySounds();
		
		buttons.BroadcastMessage("Unlock");
	}
	
	/// <summary>
	/// Ledger lines are skipped by name so that only the note's own sprites turn magenta.
	/// </summary>
	void NoteOn(int index) {
		NoteOff();
		
		Transform noteTransform = allNotesList[index];
		currentNote = noteTransform;
		
		Renderer[] rs = noteTransform.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rs) {
			if(r.gameObject.name != "AuxiliarLine") {
				r.material.color = Color.magenta;
			}
		}
	}
	
	void NoteOff() {
		if(currentNote != null) {
			Renderer[] rs = currentNote.GetComponentsInChildren<Renderer>();
			foreach(Renderer r in rs) {
				if(r.gameObject.name != "AuxiliarLine") {
					r.material.color = Color.black;
				}
			}
		}
	}
	
	/// <summary>
	/// Repeated calls are ignored while playback runs. StopSounds calls StopAllCoroutines, which
	/// would also cancel a pending delayed shuffle.
	/// </summary>
	void PlaySounds() {
		if(isPlayingNotes) return;
		StopSounds();
		StartCoroutine("PlaySoundsCoroutine");
	}
	
	IEnumerator PlaySoundsCoroutine() {
		playingNoteIndex = 0;
		float time = MELODIC_TIME;
		
		isPlayingNotes = true;
		
		// Note 0 sounds and lights at once, then one more note every MELODIC_TIME seconds up to
		// index Length - 1. The final wait keeps the last note lit before StopSounds clears it.
		SoundNote(NoteArrays.GetSoundIndexInScale(selectedScale, selectedRoot, 0, Options.Clef, selectedDesc));
		NoteOn(0);
		
		while(playingNoteIndex < completeScale.Length - 1) {
			yield return new WaitForSeconds(time);
			playingNoteIndex++;
			SoundNote(NoteArrays.GetSoundIndexInScale(selectedScale, selectedRoot, playingNoteIndex, Options.Clef, selectedDesc));
			NoteOn(playingNoteIndex);
		}
		
		yield return new WaitForSeconds(time);
		StopSounds();
	}

	void StopSounds() {
		NoteOff();
		isPlayingNotes = false;
		// Ends every coroutine on this component, including this playback and any pending
		// DelayedRightShuffle or DelayedWrongShuffle.
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Collects the children named AuxiliarLine into a three-slot array, so each note must have
	/// exactly three of them for the loop below.
	/// </summary>
	void UpdateAuxiliarLines(Transform note, CompleteNote completeNote) {
		Transform[] lines = new Transform[3];
		int i = 0;
		for(int t = 0 ; t < note.childCount ; t++) {
			Transform child = note.GetChild(t);
			if(child.gameObject.name == "AuxiliarLine") {
				lines[i++] = child;
			}
		}
		
		int index = GetNoteStaffIndex(completeNote);
		for(int l = 0 ; l < lines.Length ; l++) {
			Transform line = lines[l];
			Vector3 linePos = line.position;
			// Line l shows once the index passes the staff by 2l + 1 steps. Above the staff it
			// sits at topSpaceIndex + 1 + 2l, so index 19 shows lines at 17 and 19. Below, it sits
			// at BOTTOM_SPACE_INDEX - 1 - 2l, so index 3 shows lines at 5 and 3.
			if(index > topSpaceIndex + (l * 2)) {
				line.gameObject.SetActiveRecursively(true);
				linePos.y = noteFloor + noteSpacing * (topSpaceIndex + 1 + (l * 2));
				line.position = linePos;
			} else if(index < (BOTTOM_SPACE_INDEX - (l * 2))) {
				line.gameObject.SetActiveRecursively(true);
				linePos.y = noteFloor + noteSpacing * (BOTTOM_SPACE_INDEX - 1 - (l * 2));
				line.position = linePos;
			} else {
				line.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// Only the fixed root and last notes, with their auxiliary lines, accidentals and degree
	/// labels, are hidden; cloned middle notes are left as they are.
	/// </summary>
	public void Hide() {
		note.renderer.enabled = false;
		noteSecond.renderer.enabled = false;
		
		for(int i = 0 ; i < auxiliarLines.Length ; i++) {
			auxiliarLines[i].gameObject.SetActiveRecursively(false);
			auxiliarLinesSecond[i].gameObject.SetActiveRecursively(false);
		}
		noteAccident.gameObject.SetActiveRecursively(false);
		noteSecondAccident.gameObject.SetActiveRecursively(false);
		
		note.FindChild("Degree").renderer.enabled = false;
		noteSecond.FindChild("Degree").renderer.enabled = false;
	}
	
	/// <summary>
	/// Only the two fixed notes and their labels are re-enabled; accidentals and auxiliary lines
	/// keep whatever PositionNote set.
	/// </summary>
	public void Show() {
		note.renderer.enabled = true;
		noteSecond.renderer.enabled = true;
		
		note.FindChild("Degree").renderer.enabled = Options.ShowDegrees;
		noteSecond.FindChild("Degree").renderer.enabled = Options.ShowDegrees;
	}
	
	/// <summary>
	/// On a wrong answer, the correct button, found by a child name equal to the scale index, also
	/// flashes green.
	/// </summary>
	public void InputMajorMinor(int scale, MajorMinorButton button) {
		StopSounds();
		isShowingAnswer = true;
		if(selectedScale == scale) {
			button.PunchColor(Color.green);
			Score.AddHit();
			StartCoroutine("DelayedRightShuffle");
		} else {
			button.PunchColor(Color.red);
			button.audio.Play();
			buttons.FindChild("" + selectedScale).GetComponent<MajorMinorButton>().PunchColor(Color.green);
			StartCoroutine("DelayedWrongShuffle");
		}
	}
	
	/// <summary>
	/// A tap replays the scale, but not while an answer shows: replaying would stop the pending
	/// delayed shuffle.
	/// </summary>
	void OnTap() {
		if(isShowingAnswer) return;
		PlaySounds();
	}
}
