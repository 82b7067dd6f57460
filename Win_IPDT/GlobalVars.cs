/*
 * Process-wide UI colour strings and patch settings that Program.StartForm fills in before the
 * first form opens.
 */
namespace Win_IPDT
{
	public static class GlobalVars
	{
		public static string DigitalBlueHex = "#0068B5";
		public static string DigitalBlueHoverHex = "#00A3F6";
		public static string Header1BlueHex = "#0071C5";
		public static string Header1GrayHex = "#525252";

		// Read from ipdtconfig.xml and the patch server by Program
		public static string ShowPatch_Installer = "YES";
		public static string IPDT_LocalPatchVersion = "";
		public static string IPDT_WebPatchVersion = "";
		public static string PatchPath = "";
	}
}
