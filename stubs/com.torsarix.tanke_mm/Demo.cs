// Stand-in for the MM build's SMS payment plug-in, the Java class com.torsarix.tanke_mm.Demo that
// AndroidJavaClass reaches: every payment is refused (flag 3, with a failure text).
namespace com.torsarix.tanke_mm
{
	public static class Demo
	{
		static int flag;
		static string text = "";

		public static int getFlagSMS() { return flag; }
		public static void setFlagSMS(int value) { flag = value; }
		public static string getString() { return text; }
		public static void setString(string value) { text = value; }

		public static void iapFunction(int item, int count)
		{
			text = "支付失败：本机未开通短信支付。";
			flag = 3;
		}
	}
}
