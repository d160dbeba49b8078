/*
 * Types the current level's briefing one character at a time, then restores the gameplay HUD and
 * destroys itself. Start logs a level-start design event, builds the 48 briefings and starts
 * TypeWriter on the entry at UserPrefs.currentLevel. The coroutine, or an earlier onBtnClick,
 * makes the HUD canvas visible and interactable, makes the TutorialManager canvas visible, shows
 * the joystick and destroys this object. Destroying the object stops the coroutine, so these
 * restore steps run once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionTypeWriterController : MonoBehaviour
{
		/// <summary>
		/// Filled by GetLevelDescription; index i holds the briefing for currentLevel i, so the
		/// level must be 0 to 47.
		/// </summary>
		private string[] LEVEL_DESCRIPTION;
	
		/// <summary>
		/// Serialized so the target Text can be assigned in the inspector though the field is
		/// private.
		/// </summary>
		[SerializeField]
		private Text
				levelPrintText;


	
		void Start ()
		{
			// Logs the level as currentLevel + 1, so the first level is reported as 1.
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:LevelStart:"+(UserPrefs.currentLevel+1));
				GetLevelDescription ();
				// GetLevelDescription must run first, as it creates the array read here.
				string stringlevelText = LEVEL_DESCRIPTION [UserPrefs.currentLevel];
				StartCoroutine (TypeWriter (stringlevelText));
		}
	
		/// <summary>
		/// Appends one character every 0.05 seconds, so a 40-character briefing takes 2 seconds to
		/// type. It then holds the full text 2 more seconds before handing control back to the HUD.
		/// </summary>
		private IEnumerator TypeWriter (string stringlevelText)
		{
				int index = 0;
				string text = string.Empty;
		
				while (index < stringlevelText.Length) {
						// Each step extends the previous text by the next character, so the Text
						// always shows a prefix of the briefing.
						text += stringlevelText [index++];
						levelPrintText.text = text;
						yield return new WaitForSeconds (0.05f);
				}
				yield return new WaitForSeconds (2);
		
				// Requires References.Instance._eventHandlerHUD and a TutorialManager in the
				// scene, each with a CanvasGroup.
				References.Instance._eventHandlerHUD.GetComponent<CanvasGroup> ().alpha = 1f;
				References.Instance._eventHandlerHUD.GetComponent<CanvasGroup> ().interactable = true;
				FindObjectOfType<TutorialManager> ().GetComponent<CanvasGroup> ().alpha = 1f;
				
				References.Instance._eventHandlerHUD.ShowHideJoystick (true);
				Destroy (this.gameObject);
		
		}

		/// <summary>
		/// Skips the remaining typing with the same steps as the end of TypeWriter; destroying the
		/// object also ends the running coroutine.
		/// </summary>
		public void onBtnClick ()
		{
				References.Instance._eventHandlerHUD.GetComponent<CanvasGroup> ().alpha = 1f;
				References.Instance._eventHandlerHUD.GetComponent<CanvasGroup> ().interactable = true;
				FindObjectOfType<TutorialManager> ().GetComponent<CanvasGroup> ().alpha = 1f;
				References.Instance._eventHandlerHUD.ShowHideJoystick (true);
				Destroy (this.gameObject);
		}

		private void GetLevelDescription ()
		{
				// Every entry is built when the array is created, so Constants.LevelTargetPoints
				// is read at UserPrefs.currentLevel even for briefings that show no target. That
				// array must have an entry at the current level, and only the entry at
				// currentLevel is displayed.
				LEVEL_DESCRIPTION = new string[] {
		" Be a fearless Dino \n and destroy everything!",
		" Wreck everything \n whatever you can.\n" + Constants.LevelTargetPoints [UserPrefs.currentLevel] + " score needed.",
		" Hit whatever you can \n to destroy everything",
		" Kill\n them All " + "\n" + "Target Score "+Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Its Monster vs The World",
		" Teach a lesson to to those! \n who stands against us " + Constants.LevelTargetPoints [UserPrefs.currentLevel] + " score needed.",
		" Tanks are heading your way. \n Beware and destroy them! \n" + Constants.LevelTargetPoints [UserPrefs.currentLevel] + " score needed.",
		
		" Spread chaos by using your powers!\n Target score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Looking Good , Keep Progressing !\n Target score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Your enemies are growing.\n Kill them all!\n Target score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Still Thirsty ?\n Find and  kill Robots ! \n Target Score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Get Ready To fight Powerful Robot \n Target Score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Dont Lose Spirit ,\n Bundles of action ahead \n Target Score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Destroy Everything\n that comes your way !  \n Target Score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		
		" Dont Stop! Keep Destroying\n and Proceed  \n Target Score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Keep Moving , Let the \nWorld fear your Wrath!  \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Looking Good , Keep Progressing !  \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" This City is Yours to Rule \n! Keep Moving  \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Becoming Effecient ! \nLong way To go Ahead !  \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Kill , Kill and Kill ,\n Thats All you know ! \n" + Constants.LevelTargetPoints [UserPrefs.currentLevel] + " Score Needed",
		" Nothing can stop your way !\n keep heading \n " + Constants.LevelTargetPoints [UserPrefs.currentLevel] + "Score Needed !",
		" Lots of Action Ahead , \nFight Them All ! \n " + Constants.LevelTargetPoints [UserPrefs.currentLevel] + "Score Needed !",
		" Destroy Them All ,\n While you can  ! \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Defend Against Alien Attack ! \nTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Destroy Your Enemies with\n Your Powerful Attacks\nTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Destroy the City and \nKill Them All ! ,\n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Use your Attacks to Destroy Each of \nHumans And Robots ",
		" Robots Everywhere ,\n Show Them Who is Better ! \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Use your Powers To Destroy \nYour enemies . \nTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" No one is Your Friend Here  !\n kill them All .\n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],  
		" Still a long way ahead , \nKeep Going ! \n  1\n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Still Thirsty ? \nFind and  kill Robots ! \n Target Score:" + Constants.LevelTargetPoints [UserPrefs.currentLevel],   
		" You have made Enemies !\n Ready to Fight Them ? \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],  
		" Looking Good !\n Robots are ready to attack ,\n are you ready ? \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],  
		" Keep Destroying ,\n you will soon be Victorios .  \nTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],  
		" Nothing can stop your way !\n keep heading.\n  Score Needed:" + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" New Robots Ahead ! \nDefeat them to Proceed !   \nTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Great ! \nShow The World What you are ! \n \tTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Atttacked By Robots , \nkill them or Get Killed ! \nTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Dont Stop ,\n the End is Near ! \nTarget Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],
		" Congrats!\nYou are in the final phase now.\nDestroy everything \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],  
		" Not far away from destination.\nMove ahead.\n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel],  
		" There is lot to destroy! \nEnjoy.\n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Don't lose hope now. \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Its your time to Shine \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Come on just two more \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" Just one shot away from \nglory  \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		" You are King Now. Rule ! \n Target Score: " + Constants.LevelTargetPoints [UserPrefs.currentLevel], 
		};
		}


}
