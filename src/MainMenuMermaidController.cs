/*
 * Holds the menu mermaid still at Start, then after six seconds sets the Animator's IsSwim flag
 * and re-enables its TranslateObject and RotateBehaviour components.
 */
using UnityEngine;
using System.Collections;
public class MainMenuMermaidController : MonoBehaviour
{
		/// <summary>
		/// Cached in Start; StartSwimming runs only after that, through the delayed Invoke.
		/// </summary>
		RotateBehaviour rotateBehaviour;

		void Start ()
		{
				Invoke ("StartSwimming", 6);
				rotateBehaviour = this.GetComponent<RotateBehaviour> ();
				GetComponent<TranslateObject > ().enabled = false;
				GetComponent<RotateBehaviour> ().enabled = false;
		
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}

		void StartSwimming ()
		{
				GetComponent<Animator> ().SetBool ("IsSwim", true);
				GetComponent<TranslateObject > ().enabled = true;
				rotateBehaviour.enabled = true;
		}

		IEnumerator rotate ()
		{
				while (true) {
						rotateBehaviour.RotationAmount.y = 30;
						yield return null;
				}

		}
}
