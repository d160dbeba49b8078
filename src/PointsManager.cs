/*
 * Awards points for destroyed targets. Awake zeroes Variables.points, and Start picks one of three
 * point tables by level: 5 or below, 6 to 13, or above 13. Lookups by name go through targetNames
 * and lookups by tag through targetTags, and the matching index selects the entry in PointsArray.
 * Each award shows "+n" and triggers the text animator. DisableText clears the text 1.7 s later
 * and refreshes the HUD prey count.
 */
using System ;
using UnityEngine ; 
using UnityEngine . UI ; 

public class PointsManager : MonoBehaviour 
{ 
	#region HUMAN POINT MANAGEMENT 
	int[] PointsArray ; 
	public Text points_text ; 
	int LastPoints ; 
	/// <summary>
	/// Index i here and in targetTags both map to PointsArray[i]. "building" and "Building" are
	/// separate entries because Equals is case-sensitive.
	/// </summary>
	string [ ] targetNames = new string [ ] { 
		"human" , 
		"tree" , 
		"bench" , 
		"light" , 
		"trashCan" , 
		"mailBox" , 
		"phoneBooth" , 
		"hydrant" , 
		"fences" , 
		"tank" , 
		"TrafficCar" , 
		"bush" , 
		"building" , 
		"superVillian",
		"train",
		"Building"} ; 


	/// <summary>
	/// "Building" appears at 12 and 15, but the loop stops at the first match, so tag lookups only
	/// ever reach index 12.
	/// </summary>
	string [ ] targetTags = new string [ ] { 
		"Enemy" , 
		"Tree" , 
		"Bench" , 
		"Lights" , 
		"TrashCan" , 
		"MailBox" , 
		"PhoneBooth" , 
		"Hydrant" , 
		"Fences" , 
		"Tanks" , 
		"TrafficCar" , 
		"Bush" , 
		"Building" , 
		"SuperVillian",
		"Train",
		"Building",
		"TrafficLights",
		"Robot"} ; 

	public void Awake ( ) { 
		Variables . points = 0 ;
	} 


	void Start ( ) 
	{ 
		// Level 5 and every lower value, including 0, use this first table.
		if ( UserPrefs . currentLevel <= 5 ) 
			PointsArray = new int [ ] { 
				8 , 
				2 , 
				2 , 
				2 , 
				2 , 
				2 , 
				2 , 
				2 , 
				1 , 
				6 , 
				10 , 
				1 , 
				10 , 
				10 , 
				15,
				10,
				2,
				15 } ; 
		else if ( UserPrefs . currentLevel > 5 && UserPrefs . currentLevel <= 13 ) 
		{ 
			PointsArray = new int [ ] { 
				10 , 
				5 , 
				4 , 
				5 , 
				6 , 
				5 , 
				7 , 
				5 , 
				3 , 
				15 , 
				15 , 
				3 , 
				12 , 
				20 , 
				15,
				15,
				3,
				20} ; 

		} 
		else 
		{ 
			PointsArray = new int [ ] { 
				30 , 
				10 , 
				6 , 
				7 , 
				6 , 
				7 , 
				7 , 
				9 , 
				4 , 
				40 , 
				25 , 
				3 , 
				22 , 
				80 , 
				60,
				20,
				4,
				50} ; 
		} 
	} 

	public void updateScore ( string name ) { 
		for ( int i = 0 ; i < targetNames . Length ; i ++ ) 
		{ 
			if ( targetNames [ i ] . Equals ( name ) ) 
			{ 
				LastPoints = Variables . points ; 
				Variables . points += PointsArray [ i ] ; 

				points_text .GetComponent< Animator> ( ) . SetTrigger ( "Play" ) ; 
				// Past the target, the display is capped to what was still missing. For example,
				// with target 100, previous total 95 and a tree worth 10, the total becomes 105
				// and the text shows "+5". If the previous total was already 120, the difference
				// is not positive, so the full "+10" is shown.
				if ( Variables . points >= Constants . LevelTargetPoints [ UserPrefs . currentLevel ] ) 
				{ 
					if(Constants.LevelTargetPoints[UserPrefs.currentLevel] - LastPoints <= 0)
					{
						points_text . text = "+" + PointsArray[i] ;
					}
					else
					{
				points_text . text = "+" + ( Constants . LevelTargetPoints [ UserPrefs.currentLevel] - LastPoints) ;
					}

				} 
				else 
				{ 
				    points_text . text = "+" + PointsArray[i] ;
				} 

				// Each award schedules its own DisableText, so a pending earlier call can clear
				// text set by a later award.
				Invoke ( "DisableText" , 1.7f ) ; 
				break ;
			} 
		} 
	} 

	void DisableText ( ) { 
		points_text . text = string . Empty ; 
		SingletonForScripts < References > . Instance . _eventHandlerHUD . setPreyCount ( ) ; 
	} 

	public void updateScoreTagBased ( string tag ) { 
		for  ( int i = 0 ; i < targetTags . Length ; i++) 
		{ 
			if ( targetTags [ i ] . Equals ( tag ) ) 
			{ 
				LastPoints = Variables . points ; 
				Variables . points += PointsArray [ i ] ; 
				points_text .GetComponent< Animator> ( ) . SetTrigger ( "Play" ) ; 
				// Gives the same result as the name-based branch: the capped remainder is shown
				// only on the award that crosses the target.
				if ( Variables . points >= Constants . LevelTargetPoints [ UserPrefs . currentLevel ] && LastPoints < Constants . LevelTargetPoints [ UserPrefs . currentLevel ] ) 
				{ 
					points_text . text = "+" + ( Constants . LevelTargetPoints [ UserPrefs.currentLevel] - LastPoints) ;
				} 
				else 
				{ 
				    points_text . text = "+" + PointsArray[i] ;
				} 
				Invoke ( "DisableText" , 1.7f ) ; 
				break ;
			} 
		} 
	} 

	/// <summary>
	/// Returns 0 for an unknown name and leaves the score unchanged.
	/// </summary>
	public int GetScoreNameBased(string name){
		for ( int i = 0 ; i < targetNames . Length ; i ++ ) 
		{ 
			if ( targetNames [ i ] . Equals ( name ) ) 
			{
				return PointsArray[i];
			}
		}
		return 0;
	}

	public int GetScoreTagBased(string tag){
		for  ( int i = 0 ; i < targetTags . Length ; i++) 
		{ 
			if ( targetTags [ i ] . Equals ( tag ) ) 
			{ 
				return PointsArray [ i ] ;
			} 
		}
		return 0;
	}

	public void UpdateScore(int score)
	{
		LastPoints = Variables . points ; 
		Variables . points += score ; 
		points_text .GetComponent<Animator>().SetTrigger ("Play") ; 
		// For example, with target 100, previous total 90 and a score of 15, the text shows "+10".
		if ( Variables . points >= Constants . LevelTargetPoints [ UserPrefs.currentLevel ] ) 
		{ 
			points_text . text = "+" + ( Constants . LevelTargetPoints [ UserPrefs.currentLevel] - LastPoints) ;
		} 
		else 
		{ 
			points_text . text = "+" + score ;
		} 

		Invoke ( "DisableText" , 1.7f ) ; 
	}

	#endregion 
}
