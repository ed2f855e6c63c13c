/*
 * Shows a one-off banner ad. It downloads a tab-separated list from adUrl, picks a random enabled
 * entry, and takes that entry's image from Resources, the persistent data folder or the server.
 * Tapping the banner opens the entry's link. A download error, an empty selection or the close
 * button all end through main.mainStart and destroy, so the main screen continues whatever
 * happens. Start wires both buttons before LoadTxt begins.
 */
using UnityEngine;
using System.Collections;
using dramenex.core;
using UnityEngine.UI;
using LitJson;

public class AdWWW :BehaviourBase
{
	private WWW www;
	public Button img;
	public Button close;
	public Main main;
	public string adUrl = "http://203.0.113.10/cynelin/fish/";


	/// <summary>
	/// Destroys the whole GameObject and clears the references this component held.
	/// </summary>
	protected override void dispose ()
	{
		Destroy (this.transform.gameObject);
		img = null;
		close = null;
		main = null;
		www = null;
	}

	// Use this for initialization
	protected override void Start ()
	{
		close.onClick.AddListener(closeAd);
		img.onClick.AddListener (goUrl);
		StartCoroutine(LoadTxt());

	}

	IEnumerator NetTimeOut()
	{
		yield return new WaitForSeconds (6f);
		if (url == null) {
			closeAd ();
		}
	}

	private string url=null;
	void goUrl(){
		print ("------go:"+url);
		Application.OpenURL (url);
		main.mainStart ();
		destroy ();
	}
	void closeAd(){
		main.mainStart ();
		destroy ();
	}

	IEnumerator LoadTxt()
	{
		// The list is fetched relative to adUrl, and image files named in it are later fetched
		// from the same base.
		www = new WWW(adUrl + "sys_advertise.txt");
		yield return www;
		if (www.error != null)
		{
			closeAd ();
		}else{
			string str = www.text;
			doWithTxt (str);
		}
	}


	private void doWithTxt(string s){
		string[] arrTxt = s.Split('\n');
		print ("len:"+arrTxt.Length);
		ArrayList li=new ArrayList();

		string keys = "ad_admob";
		// Row 0 is skipped as a header. The columns are: 0 key, 1 image file name, 2 link, 3
		// enabled flag.
		for (int i = 1; i < arrTxt.Length; i++) {
			string[] arr = arrTxt[i].Split('\t');
			if(arr[0]==keys&&arr[3]=="1"&&arr[2]!="AdMob"){
				li.Add (arr);
				print (i+"--------------"+arr[1]);
			}
		}
		if (li.Count > 0) {
			
		
		// Random.Range with int arguments excludes the upper bound, so with 3 matching rows the
		// pick is 0, 1 or 2.
		string[] arr=(string[])li[Random.Range(0,li.Count)];

			url=arr[2];

			string src=arr[1];
			// The Resources name is the file name up to its first dot, so "ad_04.png" gives
			// "ad_04".
			string localName = src.Substring (0, src.IndexOf ("."));
			

			print ("--------local have ---" + localName);
			Sprite sp = Resources.Load<Sprite> (localName);
			print ("--------check  ---"+filePath);
			// Only a sprite found in Resources triggers the "showSlefAd" message to the object
			// named "Man"; otherwise loadPic fetches the image.
			if (sp != null) {
				print ("--------local have ---" + localName);
				img.GetComponent<Image> ().sprite = sp;
				GameObject.Find ("Man").SendMessage ("showSlefAd");
			} else {
				loadPic (src);
			}
		
		} else {
			closeAd ();
		}


	}

	void testShow(){
		Sprite sp = Resources.Load<Sprite> ("ad_04");
		print ("--------test  ---"+filePath);
		if (sp != null) {
		
			img.GetComponent<Image> ().sprite = sp;

			GameObject.Find ("Man").SendMessage ("showSlefAd");
	
		}
	}
	private string filePath;

	void loadPic(string src){

		filePath = Application.persistentDataPath + "/"+src;

		print ("-----------pers path:"+filePath);
		if (System.IO.File.Exists (filePath)) 
		{
			Debug.Log("文件已存在");
			StartCoroutine( LoadImg(filePath,false));
		} else {
			Debug.Log("文件开始下载http://");
			StartCoroutine( LoadImg(adUrl+src,false));
		}

	}
		
	IEnumerator LoadImg(string u,bool save)
	{
		print ("---------load net:"+u);
		www = new WWW(u);
		yield return www;
		if (www.error != null)
		{
			print ("error");
		}else{
			Texture2D texture2D = www.texture;
		
			
			if (save) {
				byte[] pngData = texture2D.EncodeToPNG();
				System.IO.File.WriteAllBytes(filePath, pngData);
				print ("------save img");
			}
			// The sprite covers the whole texture, with its pivot at the bottom-left corner.
			Sprite tempSp= Sprite.Create(texture2D ,new Rect(0,0,texture2D.width ,texture2D.height), new Vector2(0,0));
			this.img.GetComponent<UnityEngine.UI.Image>().sprite = tempSp;
			Debug.Log("加载完成"+texture2D.width);
		}
	}





}
