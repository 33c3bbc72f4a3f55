using UnityEngine;

/// <summary>
/// Joins two dominoes on the board. Coordinates start at -1 until SetFrom and SetTo are called, so
/// -1 means unset.
/// </summary>
public class Hinge : MonoBehaviour {
	public const int SPANS_ROW=1;
	public const int SPANS_COLUMN=2;
	private int fromX = -1;
	private int fromY = -1;
	private int toX = -1;
	private int toY = -1;
	private int hingeType;
	private int firstDot;
	private int secondDot;
	private GameObject domino1;
	private GameObject domino2;

	/// <summary>
	/// Emits one JSON object with the keys SolitaireGame.LoadState reads; the caller joins the
	/// objects into the hinges array.
	/// </summary>
	public string ToJson()
	{
		return   "{\"fromX\":" + fromX + ","
			+ "\"fromY\":" + fromY + ","
			+ "\"toX\":" + toX + ","
			+ "\"toY\":" + toY + ","
			+ "\"hType\":" + hingeType + ","
			+ "\"dot1\":" + firstDot + ","
			+ "\"dot2\":" + secondDot + "}";
	}

	// Use this for initialization
	void Start () {
	}

	/**
	 * Sets the visibility of the hinge.
	 * 
	 * @param	visible	whether the hinge is visible or not.
	 */
	public void SetVisible(bool visible) {
		// Throws if the object carries no PackedSprite component.
		gameObject.GetComponent<PackedSprite>().Hide(!visible);
	}

	/*
	 * Setting and getting coordinates and dots.
	 */
	public void SetFrom(int x, int y) {
		fromX = x;
		fromY = y;
	}

	public int GetFromX() {
		return fromX;
	}

	public int GetFromY() {
		return fromY;
	}

	public void SetTo(int x, int y) {
		toX = x;
		toY = y;
	}

	public int GetToX() {
		return toX;
	}

	public int GetToY() {
		return toY;
	}

	/// <summary>
	/// SPANS_ROW leaves the hinge unrotated. Every other value, including SPANS_COLUMN, turns it 90
	/// degrees about Z.
	/// </summary>
	public void SetHingeType(int theType) {
		hingeType = theType;
		if(hingeType==SPANS_ROW)
			//hinge spans hor. 2 fields
			transform.localEulerAngles = new Vector3(0,0,0);
		else
			//hinge spans vert. 2 fields
			transform.localEulerAngles = new Vector3(0,0,90);
	}

	public int GetHingeType() {
		return hingeType;
	}

	public void SetDots(int dot1, int dot2) {
		firstDot = dot1;
		secondDot = dot2;
	}

	public int GetDot1() {
		return firstDot;
	}

	public int GetDot2() {
		return secondDot;
	}

	/**
	 * Sets the dominoes that the hinge rests between.
	 * 
	 * @param	dom1	the first domino.
	 * @param	dom2	the second domino.
	 */
	public void SetDominoes(GameObject dom1, GameObject dom2) {
		domino1 = dom1;
		domino2 = dom2;
		if(dom1 == dom2) {
			Globals.WriteLog("hinge warning:\t\thinge added to single dominoe!");
		}
		else {
			Globals.WriteLog("hinge:\t\thinge added to two dominoes");
		}
	}

	public GameObject GetDomino1() {
		return domino1;
	}

	public GameObject GetDomino2() {
		return domino2;
	}

	// Update is called once per frame
	void Update () {
	}

}
