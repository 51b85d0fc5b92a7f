/*
 * Runs a stage: each click on empty space spawns the next shape from body at the cursor on the z =
 * 0 plane, until all are placed. Start copies the stage targets into statics, resets the shared
 * state, shuffles materials and builds the icon queue. Update shows the covered percentage, spawns
 * shapes while input is on, rebuilds icons after release once changeIcon is set, and raises
 * stageBraker's win or failed flag. Statics such as input are shared with other components;
 * continue sets input back to true.
 */
using System;
using UnityEngine;

[Serializable]
public class bodyInstanser : MonoBehaviour {
	public float zadaniePercent;
	public int zadanieTimeMin, zadanieTimeSec;
	public int zadanieBodys;
	[NonSerialized]
	public static float zadanieP;
	[NonSerialized]
	public static int zadanieTm,zadanieTs,zadanieB;
	[NonSerialized]
	public static bool push = false;
	public Transform gyroArrow;
	public Transform[] body;
	public Transform[] bodyIcons;
	public Material[] materials;
	public Material[] usedMaterials;
	[NonSerialized]
	public static int count = 0;
	public RaycastHit hit;
	[NonSerialized]
	public static Transform freshBody,refreshBody;
	[NonSerialized]
	public static bool changeIcon = false;
	public Transform[] icons;
	public GameObject[] oldIcons;
	public Transform[] iconsPos;
	public Material iconMat;
	public GameObject percentText, zadaniePercentText, zadanieTimeText, bodysText, zadanieBodysText;
	public Vector2 gamePlace;
	[NonSerialized]
	public static bool input = false;
	[NonSerialized]
	public static GameObject PText;
	[NonSerialized]
	public static float GPrealTime = 0;
	[NonSerialized]
	public static float GPcomplite = 0;
	[NonSerialized]
	public static float GP;
	[NonSerialized]
	public static float freshPercent = 0;
	public Transform icon;
	public GameObject pauseButton;
	public Transform crest;
	public GameObject soundButton;
	public virtual void Start () {
		zadanieP = zadaniePercent;
		zadanieTm = zadanieTimeMin;
		zadanieTs = zadanieTimeSec;
		zadanieB = zadanieBodys;
		(zadaniePercentText.GetComponent(typeof(TextMesh))as TextMesh).text = "/ "+ zadaniePercent + "%";
		(zadanieBodysText.GetComponent(typeof(TextMesh))as TextMesh).text	= "/ "+ zadanieBodys;
		(zadanieTimeText.GetComponent(typeof(TextMesh))as TextMesh).text	= "/ "+ zadanieTimeMin + ":" +	 zadanieTimeSec;
		changeIcon = false;
		input = false;
		count = 0;
		freshBody = null;
		push = false;
		icon = null;
		PText = percentText;
		// GP is the play-field area; Update divides GPrealTime by it, while GPcomplite is already
		// used as a fraction.
		GP = gamePlace.x*gamePlace.y;
		GPcomplite = 0;
		GPrealTime = 0;
		freshPercent = 0;
		generateRandomMaterials();
		iconChanger();
		if (PlayerPrefs.GetInt("sound") == 0)
			soundButton.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
		else
			soundButton.renderer.material.mainTextureOffset = new Vector2(0, 0);
	}
	/// <summary>
	/// Puts each material in a random empty slot of usedMaterials, redrawing whenever the slot is
	/// taken, so usedMaterials needs at least as many slots as materials and must start empty.
	/// </summary>
	public virtual void generateRandomMaterials () {
		var x = 0;
		while (materials.Length > x) {
			var j = UnityEngine.Random.Range(0,materials.Length);
			if (!usedMaterials[j]) {
				usedMaterials[j] = materials[x];
				x += 1;
			}
		}
	}
	public virtual void Update () {
		// Each fraction is rounded to one decimal of percent (0.1234 gives 12.3) before summing; a
		// whole sum such as 50 gets ".0" appended.
		if (Mathf.Round(GPcomplite * 1000)/10 + Mathf.Round(GPrealTime / GP*1000)/10 - Mathf.Round(Mathf.Round(GPcomplite * 1000)/10 + Mathf.Round(GPrealTime / GP*1000)/10) != 0)
			(percentText.GetComponent(typeof(TextMesh))as TextMesh).text	= ""+(Mathf.Round(GPcomplite * 1000)/10 + Mathf.Round(GPrealTime / GP*1000)/10);
		else 
			(percentText.GetComponent(typeof(TextMesh))as TextMesh).text	= ""+(Mathf.Round(GPcomplite * 1000)/10 + Mathf.Round(GPrealTime / GP*1000)/10 + ".0");
		(bodysText.GetComponent(typeof(TextMesh))as TextMesh).text = "" + count;
		if (count < body.Length) {
			Vector3 a = Input.mousePosition;
			if((a.y < Screen.height )&&( a.x < Screen.width)){
				Vector3 ray =  Camera.main.ScreenToWorldPoint (a);
				if (input) {
					if (Input.GetMouseButtonDown(0)){
						// Only clicks whose ray hits no collider spawn a shape; clicks on objects
						// drop a crest marker unless the pause button was hit.
						if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
							push = true;
							freshBody = (Transform)Instantiate(body[count], ray, Quaternion.identity);
							freshBody.eulerAngles = icons[0].eulerAngles;
							verificationZone.instMat = usedMaterials[count];
							Vector3 f = freshBody.position;
							f.z = 0;
							freshBody.position = f;
							count += 1;
						}
						else {
							if (!pauseButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
								Instantiate(crest, new Vector3(ray.x , ray.y, -11), Quaternion.identity);
						}
					}
				}
			}
		}
		// push is set on spawn and cleared on release, and it holds back icon rebuilds and the win
		// and fail checks.
		if (Input.GetMouseButtonUp(0)) push= false;
		if ((changeIcon && !push) || ((count == body.Length) && changeIcon && !push)) {
			changeIcon = false;
			iconChanger();
		}
		// Fail and win test opposite sides of the same rounded threshold, so at most one flag is
		// raised per frame.
		if ((count >= body.Length)&&(!push) &&!(Mathf.Round(GPcomplite * 1000)/10 >= zadaniePercent)) {
			stageBraker.failedMenu= true;
			input = false;
		}
		if (!(Mathf.Round(GPcomplite * 1000)/10 < zadaniePercent)&&(!push)) {
			input = false;
			stageBraker.winMenu = true;
		}
	}
	/// <summary>
	/// Goes through the preview slots from last to first, enables each old icon's destroyer, and
	/// spawns an icon for body[count + w] picked by its name, with unknown names falling back to
	/// index 0. Slot 0 gets gyroRound instead of reverser and gets iconMat; new shapes copy its
	/// rotation.
	/// </summary>
	public virtual void iconChanger () {
		var w=iconsPos.Length-1;
		while (w>-1) {
			if (icons[w])
				(icons[w].GetComponent(typeof(destroyer))as destroyer).enabled = true;
			if (body.Length > count+w) {
				int n = 0;
				if ((body[count+w]).name == "triangle")
					n = 0;
				if ((body[count+w]).name == "rectangle")
					n = 1;
				if ((body[count+w]).name == "square")
					n = 2;
				if ((body[count+w]).name == "circle")
					n = 3;
				if ((body[count+w]).name == "pentagon")
					n = 4;
				if ((body[count+w]).name == "hexagon")
					n = 5;
				icons[w] = (Transform)Instantiate(bodyIcons[n], iconsPos[w].position, Quaternion.identity);
				n = 0;
				if (w == 0) {
					(icons[w].GetComponent(typeof(reverser))as reverser).enabled	= false;
					(icons[w].GetComponent(typeof(gyroRound))as gyroRound).enabled	= true;
					icons[w].renderer.material		= iconMat;
				}
			}
			w-=1;
		}
	}
	public virtual void Main () {}
}
