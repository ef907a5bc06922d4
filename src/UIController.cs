/*
 * Drives the title and in-game UI around the static start flag isStart. StartGame turns the flag
 * on, hides the title screen, shows the arrows, item list and log, and switches to the in-game
 * music. After that, Update shows only the back button while GameController.isUp is not 0 and
 * shows the arrows otherwise. getLog turns a short key from the other scripts into the message
 * shown in LogText.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
		public Text TitleLabel;
		public static bool isStart = false;
		/// <summary>
		/// Instance view of the static flag for callers holding a reference.
		/// </summary>
		public bool IsStart { get { return isStart; } }
		public Button StartButton;

		public Button LeftButton;
		public Button RightButton;
		public Button DownButton;

		public Image Background;
		public Text LogText;
		public RawImage Log;

		public AudioSource AudioSource;
		public AudioClip AudioClip;
		public GameObject Itemlist;

		// Use this for initialization
		void Start ()
		{
				this.LeftButton.gameObject.SetActive (false);
				this.RightButton.gameObject.SetActive (false);
				this.DownButton.gameObject.SetActive (false);
				this.Itemlist.SetActive (false);
				this.Log.gameObject.SetActive (false);
				isStart = false;
		}

		void Update(){

				// Before the start nothing changes here, so the buttons Start hid stay hidden.
				if(GameController.isUp != 0){
						this.LeftButton.gameObject.SetActive (false);
						this.RightButton.gameObject.SetActive (false);
						this.DownButton.gameObject.SetActive (true);
				}else if(isStart){
						this.LeftButton.gameObject.SetActive (true);
						this.RightButton.gameObject.SetActive (true);
						this.DownButton.gameObject.SetActive (false);
				}
				Debug.Log (isStart);
		}

		public void StartGame ()
		{
		
				// Toggled, not set; from the false that Start and ClearScript.retry leave, it
				// becomes true.
				isStart = !isStart;
				this.LeftButton.gameObject.SetActive (true);
				this.RightButton.gameObject.SetActive (true);
				this.TitleLabel.gameObject.SetActive (false);
				this.StartButton.gameObject.SetActive (false);
				this.Background.gameObject.SetActive (false);
				this.Itemlist.SetActive (true);
				this.Log.gameObject.SetActive (true);

				this.LogText.text="隅々まで探索しよう。";
				this.AudioSource.Stop ();
				this.AudioSource.clip = this.AudioClip;
				this.AudioSource.volume = 1.0f;
				this.AudioSource.Play ();
		}

		public void getLog(string log){

				// An unknown key matches no case and leaves the current text as it is.
				switch (log) {
				case "frozen":
						this.LogText.text = "凍っていて開かない。";
						break;
				case "closed":
						this.LogText.text = "鍵が掛かっている。";
						break;
				case "okimono":
						this.LogText.text = "中に何か入っている。";
						break;
				case "fire":
						this.LogText.text = "コンロがついている。";
						break;
				case "tokasita":
						this.LogText.text = "粘土細工を溶かして鍵を取り出した。";
						break;
				case "takai":
						this.LogText.text = "高くて調べられない。";
						break;
				case "clear":
						this.LogText.text = "窓を壊して外へ出た。";
						break;
				case "break":
						this.LogText.text = "窓を壊せば外に出られるかもしれない。";
						break;
				case "reset":
						this.LogText.text = "隅々まで探索しよう。";
						break;
				}
		}
	


}
