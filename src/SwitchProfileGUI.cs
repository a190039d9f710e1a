/*
 * Lists the saved profiles in a scrolling box, read once at start from Profile. Each row has a
 * name button that switches to that profile and loads SelectExerciseMode, and an X button that
 * switches to it and loads DeleteProfileConfirm.
 */
using UnityEngine;

public class SwitchProfileGUI : MonoBehaviour
{
	public GUISkin skin;
	
	
	public AudioClip clickAudio;
	
	public GameObject listPlaceholder;
	private Rect listRect;
	public GameObject itemPlaceholder;
	private Rect itemRect;
	
	public GameObject deleteButtonPlaceholder;
	private Rect deleteButtonRect;
	
	private int[] ids;
	private string[] names;
	
	private Vector2 listScroll = Vector2.zero;
	
	void Start()
	{
		// ids and names are used as parallel arrays: row i shows names[i] and acts on ids[i].
		ids = Profile.IdsList;
		names = Profile.GetStringList("Name");
		listRect = GUIHelper.PlaceholderToRect(listPlaceholder);
		itemRect = GUIHelper.PlaceholderToRect(itemPlaceholder);
		deleteButtonRect = GUIHelper.PlaceholderToRect(deleteButtonPlaceholder);
	}
	
	void Update()
	{
		
	}
	
	void OnGUI()
	{
		
		GUI.skin = skin;
		
		GUIHelper.MakeRelative();		
		
		
		Rect box = listRect;
		// The background box is padded by 10 units on every side.
		box.x-=10;
		box.y-=10;
		box.width+=20;
		box.height+=20;
		GUI.Box(box,string.Empty);
		Rect viewRect = listRect;
		viewRect.width=itemRect.width;
		// Example: 8 names with 60-unit rows need 480 units, so a 400-unit list scrolls; a shorter
		// list keeps the box height.
		viewRect.height=Mathf.Max(viewRect.height,names.Length*itemRect.height);
		listScroll = GUI.BeginScrollView(listRect,listScroll,viewRect,false,true);
		for(int i = 0; i<ids.Length;i++)
		{
			Rect buttonRect = new Rect(itemRect.x,itemRect.y+i*itemRect.height,itemRect.width,itemRect.height);
			if(GUI.Button(buttonRect,names[i]))
			{
				Profile.Switch(ids[i]);
				AudioManager.PlaySFX(clickAudio);
				Application.LoadLevel("SelectExerciseMode");
			}
			buttonRect = new Rect(deleteButtonRect.x,deleteButtonRect.y+i*deleteButtonRect.height,deleteButtonRect.width,deleteButtonRect.height);
			if(GUI.Button(buttonRect,"X"))
			{
				// The profile is made current before the confirmation scene loads.
				Profile.Switch(ids[i]);
				AudioManager.PlaySFX(clickAudio);
				Application.LoadLevel("DeleteProfileConfirm");
			}
		}
		GUI.EndScrollView();
		
		
	}
}
