/*
 * Splash screen that loads the next scene in the background while fading three canvas groups.
 * Start picks the scene by name, or by build index when the name is empty, and holds activation.
 * The coroutine runs five fades of timeBetweenFades seconds each, then lets the loaded scene
 * activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement; 

namespace lanrafen
{
	public class Splash : MonoBehaviour
	{
		public string loadSceneStr;
		public int loadSceneInt;
		
		public CanvasGroup canvasLogo;
		public CanvasGroup canvasPatrocinios;
		public CanvasGroup canvasApoios;
		public AsyncOperation ao;
		
		public float timeBetweenFades = 1.5f;
		
		void Start()
		{
			// Build index 0 counts as unset here, so a scene at index 0 must be given by name.
			if(string.IsNullOrEmpty(loadSceneStr) && loadSceneInt == 0)
			{
				Debug.LogError("Você precisa definir uma cena");
				return;
			}
			canvasLogo.alpha = 0;
			canvasPatrocinios.alpha = 0;
			canvasApoios.alpha = 0;
			if(string.IsNullOrEmpty(loadSceneStr))
			{
				ao = SceneManager.LoadSceneAsync(loadSceneInt);
			}
			else
			{
				ao = SceneManager.LoadSceneAsync(loadSceneStr);
			}
			
			// Keeps the loaded scene from replacing the splash until the fades end.
			ao.allowSceneActivation = false;
			StartCoroutine("LoadLevelCR");
		}
		
		private IEnumerator LoadLevelCR()
		{
			float t = 0;
			
			while(t <= 1)
			{
				canvasLogo.alpha = Mathf.Lerp(0,1,t);
				t += Time.deltaTime / timeBetweenFades;
				yield return null;
			}
			
			// Carries the overshoot into the next phase; for example t at 1.05 continues from
			// 0.05.
			t -= 1;
			
			while(t <= 1)
			{
				canvasPatrocinios.alpha = Mathf.Lerp(0,1,t);
				t += Time.deltaTime / timeBetweenFades;
				yield return null;		
			}
			
			t -= 1;
			
			while(t <= 1)
			{
				canvasPatrocinios.alpha = Mathf.Lerp(1,0,t);
				t += Time.deltaTime / timeBetweenFades;
				yield return null;		
			}

			t -= 1;
			
			while(t <= 1)
			{
				canvasApoios.alpha = Mathf.Lerp(0,1,t);
				t += Time.deltaTime / timeBetweenFades;
				yield return null;		
			}

			t -= 1;
			
			while(t <= 1)
			{
				// The last phase fades the logo and supporters out together.
				canvasLogo.alpha = canvasApoios.alpha = Mathf.Lerp(1,0,t);
				
				
				t += Time.deltaTime / timeBetweenFades;
				yield return null;		
			}
			
			ao.allowSceneActivation = true;
		}
	}
}
