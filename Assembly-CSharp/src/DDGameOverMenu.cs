/*
 * Draws the game-over screen: the current score from PlayerPrefs, a name field that submits that
 * score to the App42 scoreboard once, a Play Again button, and a toggle between local per-level
 * bests and the global top rankings. Global rankings load asynchronously. The toggle sets a flag
 * in OnGUI, the next Update sends the request, and the callback fills static name and score arrays
 * that OnGUI reads every frame.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;


public class DDGameOverMenu : MonoBehaviour {

	
	public static string game_name = "Dodger Dodge";
	bool sent_score;
	bool show_global_boards;
	bool get_global_scores;
	ServiceAPI serviceAPI;  
	string game_description = "Player's time dodged";
	string user_name = string.Empty;
	double game_score;
	/// <summary>
	/// These objects receive the asynchronous App42 results, and the ranking callback's data is
	/// read through its static fields.
	/// </summary>
	DDGetTopRankCallBack getTopRankCallBack = new DDGetTopRankCallBack (); 
	DDSendingScoreCallBack sendingScoreCallBack = new DDSendingScoreCallBack ();
	
	
	
	
	public GUISkin skin;
	public Vector2 scrollPosition = Vector2.zero;
	// Use this for initialization
	void Start () {
		sent_score=false;
	}
	
	// Update is called once per frame
	void Update () {
		// The request goes out here rather than in OnGUI. The flag is cleared at once, so each
		// button press sends one request.
		if(get_global_scores){
			App42API.Initialize("<APP42_API_KEY>", "<APP42_SECRET_KEY>");  
			ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService (); 
			scoreBoardService.GetTopRankings(game_name,getTopRankCallBack); 
			get_global_scores = false;
		}
	}
	
	void OnGUI(){
		GUI.skin = skin;
		GUI.Label(new Rect((Screen.width/2)-75,20,400,75),"Your Score: " + PlayerPrefs.GetInt("currentDDScore"));
		if(!sent_score){
			user_name = GUI.TextField(new Rect(Screen.width/2-100,300,200,25), user_name);
			
			// Names of 3 to 11 characters are accepted. While the name is out of range, the
			// matching hint label is drawn every frame, whether or not the button is pressed.
			if(GUI.Button(new Rect(Screen.width/2-60,340,120,30), "Send Score") && !sent_score && user_name.Length>=3 && user_name.Length <12){
				PlayerPrefs.SetString("userName",user_name);
				sendScoresToDatabase();
				sent_score = true;
			}
			else if(user_name.Length < 3){
				GUI.Label(new Rect(Screen.width/2-125,380,250,100),"Please enter a name with atleast 3 letters.");
			}
			else if(user_name.Length >= 12){
				GUI.Label(new Rect(Screen.width/2-125,380,250,100),"Please enter a name with less than 12 letters.");
			}	
		}
		
		if(GUI.Button(new Rect(Screen.width/2-125,Screen.height-300,250,100),"Play Again")){
			Application.LoadLevel(0);
		}
		
		if(!show_global_boards){
			GUI.Label(new Rect(Screen.width/2-75,40,400,75),"Your HighScores!");
			int y = 70;
			// Lists each level's best, the keys Level1Score through Level10Score that the levels save,
			// 20 pixels apart.
			for(int h=1;h<11;h++){
				GUI.Label(new Rect(Screen.width/2-15,y,200,30),"" + PlayerPrefs.GetInt("Level" + h + "Score"));
				y+=20;
			}
			
			if(GUI.Button(new Rect(Screen.width/2-125,450,250,45),"Global LeaderBoards")){
				show_global_boards = true;
				get_global_scores = true;
			}
		}
		
		if(show_global_boards){

			scrollPosition = GUI.BeginScrollView(new Rect(Screen.width/2-75,50,200,150), scrollPosition, new Rect(10, 20, 0, 1100));
			int j, x = 30;
			// The scroll view stays empty until the callback fills the static arrays. After that,
			// fifty rows are drawn 20 pixels apart inside content that is 1100 pixels tall.
			if(DDGetTopRankCallBack.global_scores != null){
				for(j =0;j<50;j++){
					GUI.Label(new Rect(10,x,200,30),"#" + (j+1).ToString() + ": " + DDGetTopRankCallBack.global_names[j] + "-" + DDGetTopRankCallBack.global_scores[j]);
					x+=20;
				}
			}
			GUI.EndScrollView();	
		
			if(GUI.Button(new Rect(Screen.width/2-125,450,250,45),"Local LeaderBoards")){
				show_global_boards = false;
			}
		}
	}
	
	
	void sendScoresToDatabase(){
		game_score = PlayerPrefs.GetInt("currentDDScore");
		// A score of zero or less is not sent, but the caller still marks the score as sent and
		// hides the name field.
		if(game_score >0){
			Debug.Log("sending score");
			App42API.Initialize("<APP42_API_KEY>", "<APP42_SECRET_KEY>");  
			ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService ();  
			scoreBoardService.SaveUserScore(game_name,PlayerPrefs.GetString("userName"),PlayerPrefs.GetInt("currentDDScore"), sendingScoreCallBack); 
		}
	}
}
