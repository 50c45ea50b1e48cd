using UnityEngine;

public class SortThe3Dtext : MonoBehaviour {

	public int sortLayerNo;
	// Use this for initialization
	void Start () {

		// Applied once at Start. Changing sortLayerNo later has no effect.
		GetComponent<Renderer>().sortingOrder=sortLayerNo;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
