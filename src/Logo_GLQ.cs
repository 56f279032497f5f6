/*
 * Plays the opening logo sequence: the object waits in 初始 until SF_Sheng_Yin or the escape key
 * sets 滚动, which starts the Gd_滚动 coroutine exactly once. The coroutine flips through the frames
 * in game_滚动_sz and then loads 主界面, passing the sound choice on through Quan_Ju.bool_声音开启.
 */
using UnityEngine;
using System.Collections;

public enum ENUM_logo进程
{
	初始, 
	滚动, 
	切换完毕,
}

public class Logo_GLQ : MonoBehaviour {
	
	public static Logo_GLQ this_logo管理器;
	
	/// <summary>
	/// Static, so it survives scene loads: only the first instance to wake stays active, and any
	/// later one deactivates itself, though this_logo管理器 still points at that newest instance.
	/// </summary>
	public static bool bool_屏蔽自己=false;
	
	public ENUM_logo进程 enum_logo进程;
	
	public GameObject game_声音开启选项;
	public GameObject[] game_滚动_sz;
	public GameObject game_滚动背板;
	
	public bool bool_开启声音;
	
	
	void Awake()
	{
		this_logo管理器=this;
		
		if(bool_屏蔽自己)
		{
			gameObject.SetActiveRecursively(false);
		}
		
		bool_屏蔽自己=true;
	}
	
	
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(enum_logo进程)
		{
			case ENUM_logo进程.初始:
				break;
			
			case ENUM_logo进程.滚动:
				game_声音开启选项.SetActiveRecursively(false);
				StartCoroutine(Gd_滚动());
				
				// Leaving 滚动 right away keeps the next Update from starting a second coroutine.
				enum_logo进程= ENUM_logo进程.切换完毕;
				break;
		}
		
		// Escape while the sound option is showing counts as choosing no sound.
		if(Input.GetKeyDown("escape") && game_声音开启选项.active)
		{
			bool_开启声音=false;
			enum_logo进程=ENUM_logo进程.滚动;
		}
	}
	
	IEnumerator Gd_滚动()
	{
		game_滚动背板.active=true;
		
		game_滚动_sz[0].SetActiveRecursively(true);
		
		if(bool_开启声音)
		{
			audio.Play();
		}
		
		yield return new WaitForSeconds(2);
		
		// Frames 1 through Length-2 flash for 0.07 s each; with 5 frames that is 1, 2, 3, and then
		// frame 4 stays up for the last second.
		for(int i=1;i<game_滚动_sz.Length-1;i++)
		{
			foreach(GameObject ga in game_滚动_sz)
			{
				ga.SetActiveRecursively(false);
			}
			
			game_滚动_sz[i].SetActiveRecursively(true);
			
			yield return new WaitForSeconds(0.07f);
		}
		
		foreach(GameObject ga in game_滚动_sz)
		{
			ga.SetActiveRecursively(false);
		}
		
		game_滚动_sz[game_滚动_sz.Length-1].SetActiveRecursively(true);
		
		yield return new WaitForSeconds(1);
		
		if(bool_开启声音)
		{
			Quan_Ju.bool_声音开启=true;
		}
		Application.LoadLevel("主界面");
		
		yield  return null;
	}
}
