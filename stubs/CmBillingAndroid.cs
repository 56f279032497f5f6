// Stand-in for the carrier's billing SDK (CmBillingAndroid): it answers unpaid, always. Its exit dialog is
// replaced by a plain quit.
using UnityEngine;

public class CmBillingAndroid
{
	public static readonly CmBillingAndroid Instance = new CmBillingAndroid();

	public void InitializeApp() { }

	/// <summary>The carrier's music setting: on.</summary>
	public bool IsMusicEnabled() { return true; }

	public bool GetActivateFlag(string billingIndex) { return false; }

	/// <summary>The payment dialog: a frame later the named object's method gets a result marked failed,
	/// laid out as "contract point|point|paid|billing type|serial|message".</summary>
	public void DoBilling(bool useSms, bool isRepeated, string billingIndex, string gameObjectName, string callback)
	{
		Answer a = new GameObject("CmBillingAndroid").AddComponent<Answer>();
		a.target = gameObjectName;
		a.method = callback;
		a.result = billingIndex + "|" + billingIndex + "|0|" + (useSms ? "1" : "0") + "|0|未付费";
	}

	public void ExitWithUI() { Application.Quit(); }

	class Answer : MonoBehaviour
	{
		public string target, method, result;
		void Update()
		{
			GameObject g = GameObject.Find(target);
			if (g != null) g.SendMessage(method, result);
			Destroy(gameObject);
		}
	}
}
