using UnityEngine;

public class LoadTrophies : MonoBehaviour {
    public TrophieData[] trophies;

	// Use this for initialization
	void Start () {
        TrophiesController.fPrepareTrophies(trophies);
	}
}
