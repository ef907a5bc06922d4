/*
 * Reloads the yuuyake scene and clears the shared start flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClearScript : MonoBehaviour
{
		public ClearScript ()
		{

		}

		public void retry ()
		{

				SceneManager.LoadScene ("yuuyake");
				UIController.isStart = false;
		}

}
