using UnityEngine;

public class ProgressIndicator : MonoBehaviour {
    
    public int levelsCount = 6;
    
    // Use this for initialization
    void Start() {
        InputModes mode = transform.parent.GetComponent<ExerciseModeButton>().mode;
        // Maps progress to an offset that shrinks from 0.5 toward 0; e.g. with 6 levels and
        // LastLevel 3 the x offset is |0.5 - 0.25| = 0.25.
        renderer.material.mainTextureOffset = new Vector2(
            Mathf.Abs(0.5f - ((float)Profile.GetInt("LastLevel" + mode) / levelsCount * 0.5f)),
            0
        );
    }
    
    // Update is called once per frame
    void Update() {
        
    }
}
