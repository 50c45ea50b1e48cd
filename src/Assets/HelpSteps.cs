using UnityEngine;

public class HelpSteps : MonoBehaviour {

	/// <summary>
	/// Parallel arrays of step objects; this class itself never reads them.
	/// </summary>
	public GameObject[] StepObjL;
	public GameObject[] StepObjP;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
