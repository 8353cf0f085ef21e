/*
 * A Unity component that starts a table against a named opponent. Start hides its GUITexture, and
 * after fadeInDelay seconds Update ramps its alpha back up. Start also swaps in
 * notEnoughMoneyMaterial when the saved Bank is below smallBet. When xMouseDown runs, it enforces
 * a minimum bank; if that bank covers smallBet, goDoIt writes the table settings and a six-seat
 * game in progress to PlayerPrefs, then loads myLevelName.
 */
using UnityEngine;

[System.Serializable]
public class NemesisPrep : MonoBehaviour {
	public string myLevelName="Table13";
	public Rect originalRect;
	public GUITexture me;
	public float fadedIn=1;
	public float fadeInDelay=0;	
	public GameObject it;
	public string tableName=string.Empty;
	public string tableCover=string.Empty;
	public int tableBanks;
	public string tableSong=string.Empty;
	public int smallBet=10000;
	public int bigBet=20000;
	public int bonus=50000;
	public int StartingBalance=500;
	public int EndingBalance=500;
	public bool usingNameKeyboard;
	public TextMesh theNameLabel;	
	public Material notEnoughMoneyMaterial;
	public int inProgressSimon=50000;
	public int inProgressPlayer=50000;
	public string nemesisName="Nemesis";
	
	void Start () {
		me=((GUITexture)transform.GetComponent("GUITexture"));
		if (me) {
			// Alpha starts at 0, and fadedIn starts at 1, which keeps fadeIn idle until
			// startFadeIn resets fadedIn to 0.
			int a=0;
			Color col=me.color;
			col.a=a;
			me.color=col;			
			Invoke("startFadeIn",fadeInDelay);
		}
		// A missing Bank key counts as 0 here, so it shows this material whenever smallBet is
		// above 0.
		if(notEnoughMoneyMaterial && PlayerPrefs.GetInt("Bank",0)<smallBet)	GetComponent<Renderer>().material=notEnoughMoneyMaterial;
	}
	
	void xMouseDown(){
		// Bank is raised to at least 500 before the check, so with the default smallBet of 10000 a
		// bank of 300 becomes 500 and goDoIt still does not run.
		if (PlayerPrefs.GetInt("Bank", 500) < 500)
		PlayerPrefs.SetInt("Bank", 500);
		if(PlayerPrefs.GetInt("Bank",0)>=smallBet)
		Invoke("goDoIt",0);
		
	}
	
	void goDoIt(){
	 PlayerPrefs.SetString("tableName", tableName);
	 PlayerPrefs.SetString("tableCover", tableCover);
	 PlayerPrefs.SetInt("tableBanks", tableBanks);
	 PlayerPrefs.SetString("tableSong", tableSong);
	 PlayerPrefs.SetInt("smallBet", smallBet);
	 PlayerPrefs.SetInt("bigBet", bigBet);
	 PlayerPrefs.SetInt("bonus", bonus);
	 PlayerPrefs.SetInt("gameInProgress", 1);
	 // Seat 2 gets "Player" with inProgressPlayer and seat 5 gets nemesisName with
	 // inProgressSimon; the other seats are "--" with 0.
	 PlayerPrefs.SetString("inProgressSeat0name", "--");
	 PlayerPrefs.SetInt("inProgressSeat0bank", 0);
	 PlayerPrefs.SetString("inProgressSeat1name", "--");
	 PlayerPrefs.SetInt("inProgressSeat1bank", 0);
	 PlayerPrefs.SetString("inProgressSeat2name", "Player");
	 PlayerPrefs.SetInt("inProgressSeat2bank", inProgressPlayer);
	 PlayerPrefs.SetString("inProgressSeat3name", "--");
	 PlayerPrefs.SetInt("inProgressSeat3bank", 0);
	 PlayerPrefs.SetString("inProgressSeat4name", "--");
	 PlayerPrefs.SetInt("inProgressSeat4bank", 0);
	 PlayerPrefs.SetString("inProgressSeat5name", nemesisName);
	 PlayerPrefs.SetInt("inProgressSeat5bank", inProgressSimon);
	PlayerPrefs.SetString("preferredColor", string.Empty);
	if (PlayerPrefs.GetInt("Bank", 500) < 500)
		PlayerPrefs.SetInt("Bank", 500);
		// Balances are saved only when they differ. Then a Bank under 1000 is replaced: with
		// EndingBalance 2000, Bank 700 becomes 2000, while Bank 1500 stays.
		if(StartingBalance!=EndingBalance){
			PlayerPrefs.SetInt("startingBalance",StartingBalance);
			PlayerPrefs.SetInt("endingBalance",EndingBalance);
			if (PlayerPrefs.GetInt("Bank", 500) < 1000)
				PlayerPrefs.SetInt("Bank",EndingBalance);
		}
	 transform.position=new Vector3(1000,1000,1000);
     Application.LoadLevel(myLevelName);
	
	}
	
	/// <summary>
	/// Shrinks r by amountX and amountY in total, half from each side, keeping its centre:
	/// (0,0,100,50) with 10 and 20 gives (5,10,90,30).
	/// </summary>
	Rect InsetRect (Rect r ,float amountX, float amountY){
		r.x += amountX/2;
		r.y += amountY/2;
		r.width -= amountX;
		r.height -= amountY;

		return r;

	}
	
	void startFadeIn(){
		fadedIn=0;
	}
	
	void fadeIn(){
		// Adds 0.01 per frame from 0 until fadedIn reaches 0.8 (about 80 frames), then snaps it to
		// exactly 1 so this test stops further changes.
		if (fadedIn != 1)
		{
			if (fadedIn >= 0.8f)
				fadedIn = 1f;
			else
				fadedIn += 0.01f;
			float a = fadedIn;
			Color col = me.color;
			col.a = a;
			me.color = col;
		}
	}
	
	void Update(){
		if (me) fadeIn();
	}
	
	void OnGUI(){
	}
	
	void OpenKeyboard(string playername){
		usingNameKeyboard=true;
	}

	void Main () {
	}
}
