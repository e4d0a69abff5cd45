/*
 * Names the 3D game's messages as string constants, so senders and listeners share one spelling.
 * All seventeen values are distinct lowercase strings, so no two messages collide when matched by
 * value.
 */
namespace com.bribevex.Context.Game3D.constants
{
	public class Message3DType
	{
		public const string Init_Game = "initgame";
		public const string Cast_Ball = "castball";
		public const string Create_Ball = "createball";
		public const string Remove_Ball = "removeball";
		
		public const string Game_Success = "gamesuccess";
		public const string Restart_Game = "restartgame";
		public const string Clear_Table = "cleartable";
		public const string Use_Color_Ball = "usecolorball";
		public const string Use_Bomb_Ball = "usebombball";
		
		public const string Play_Bomb_Ball = "playbombball";
		
		public const string Start_End = "startend";
		public const string Up_Camera = "upcamera";
		
		public const string Update_Skin = "updateskin";
		public const string Update_Table = "updatetable";

		public const string Add_Buff = "addbuff";
		public const string Remove_Buff = "removebuff";
		
		public const string Init_Guide = "initguide";
	}
}
