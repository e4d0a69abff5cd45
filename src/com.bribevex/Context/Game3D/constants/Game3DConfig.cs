/*
 * Holds the static tables that the 3D ball game reads: display strings, ball scales, background
 * colours, prefab and resource paths, and the skin and table catalogues. Most members are static
 * fields read directly. Only ballTextures is filled at run time, by LoadBallTextures, so it stays
 * null until a skin path has been loaded. Table ids link tableModels to getBGMaterialPath: both
 * count from zero, while the resource folder and file names count from one.
 */
namespace com.bribevex.Context.Game3D.constants
{
	using BallSkinVO = com.bribevex.Context.Game3D.vo.BallSkinVO;
	using TableModelVO = com.bribevex.Context.Game3D.vo.TableModelVO;
	
	using UnityEngine;
	
	public class Game3DConfig
	{
		public const int LevelFrom = 6;

		public static string[] numberList = {"1", "2", "4", "8", "16", "32", "64", "128", "256", "512"};
		
		public static string[] unitListBase = {"", "K", "M", "G", "T", "P", "E", "Z", "Y"};
		
		public static string[] unitListBaseBanshu = {"", "千", "万", "亿"};
		
		public static string[] loopListBase = {"R", "U", "B", "S", "C", "W", "Q", "W", "X", "A", "F", "H", "N", "O", "B", "I", "D", "J", "L", "V"};
		
		public static string[] loopListBaseBanshu = {"甲", "乙", "丙", "丁", "戊", "己", "庚", "辛", "壬", "癸", "子", "丑", "寅", "卯", "辰", "巳", "午", "未", "申", "酉", "戌", "亥"};
		
		public static float[] ballScales = {1.05f, 1.1f, 1.15f, 1.2f, 1.25f, 1.3f, 1.35f, 1.4f, 1.45f, 1.5f, 1.55f};
		
		public static string prefabRandomBallPath = "Prefabs/Game3D/BallRandom";

		public static string prefabBombBallPath = "Prefabs/Game3D/BombBall";

		public static string prefabShadowPath = "Prefabs/Game3D/SphereShadow";
		
		public static string prefabCombineEffectPath = "Prefabs/Game3D/ParticleCombine";
		
		public static string arrowSpherePath = "Prefabs/Game3D/SphereArrow";
		
		public static string prefabEffectRed = "Prefabs/Game3D/ParticleRed";
		
		public static string prefabEffectStar = "Prefabs/Game3D/ParticleStar";
		
		public static float destPosZ = 7.04f;
		
		public static string[] bgColors = {"#3B70A4", "#366998", "#7A437E", "#458E53", "#5E77D2", "#BE7255"};
		
		/// <summary>
		/// Each entry passes 0–255 values straight to the Unity Color constructor, which sets alpha
		/// to 1.
		/// </summary>
		public static Color[] colors = {new Color(255f, 255f, 0f), new Color(102f, 153f, 255f), new Color(255f, 0f, 0f), new Color(105f, 84f, 151f), new Color(248f, 140f, 69f), new Color(10f, 255f, 10f), new Color(181f, 66f, 78f), new Color(110f, 110f, 110f), new Color(254f, 192f, 7f), new Color(33f, 86f, 162f)};
		
		/// <summary>
		/// Multiplies each channel of col by 255: a red of 0.5 becomes 127.5. Alpha is not passed
		/// through, so it resets to the constructor default of 1.
		/// </summary>
		private static Color getColor(Color col)
		{
			return new Color(col.r * 255f, col.g * 255f, col.b * 255f);
		}
		/// <summary>
		/// Null until LoadBallTextures runs. Each call replaces the whole array.
		/// </summary>
		public static Texture[] ballTextures;
		
		/// <summary>
		/// Loads ten textures from Resources, named skinpath followed by 1 to 10. For
		/// "Models/ball1/ball01_", index 2 loads "Models/ball1/ball01_3". Resources.Load returns
		/// null for a missing asset, and the "as" cast gives null for a non-texture asset, so any
		/// slot can be null.
		/// </summary>
		public static void LoadBallTextures(string skinpath)
		{
			ballTextures = new Texture[10];

			for (int i = 0; i < ballTextures.Length; i++)
			{
				ballTextures[i] = Resources.Load(skinpath + (i + 1)) as Texture;
			}
		}
		
		/// <summary>
		/// The first entry is TYPE_DEFAULT with a plain prefab. The rest are TYPE_MODEL, and their
		/// last argument is a prefix in the form that LoadBallTextures expects.
		/// </summary>
		public static BallSkinVO[] ballSkins = {new BallSkinVO(0, BallSkinVO.TYPE_DEFAULT, "Prefabs/Game3D/Sphere", "skin00"), new BallSkinVO(1, BallSkinVO.TYPE_MODEL, "Prefabs/Game3D/Ball", "Models/ball1/ball01_"), new BallSkinVO(2, BallSkinVO.TYPE_MODEL, "Prefabs/Game3D/Ball", "Models/ball2/ball02_"), new BallSkinVO(3, BallSkinVO.TYPE_MODEL, "Prefabs/Game3D/Ball", "Models/ball3/ball03_"), new BallSkinVO(4, BallSkinVO.TYPE_MODEL, "Prefabs/Game3D/Ball", "Models/ball4/ball04_"), new BallSkinVO(5, BallSkinVO.TYPE_MODEL, "Prefabs/Game3D/Ball", "Models/ball5/ball05_")};
		
		public static TableModelVO[] tableModels = {new TableModelVO(0, "Prefabs/Game3D/TableModel1"), new TableModelVO(1, "Prefabs/Game3D/TableModel2"), new TableModelVO(2, "Prefabs/Game3D/TableModel3"), new TableModelVO(3, "Prefabs/Game3D/TableModel4"), new TableModelVO(4, "Prefabs/Game3D/TableModel5"), new TableModelVO(5, "Prefabs/Game3D/TableModel6"), new TableModelVO(6, "Prefabs/Game3D/TableModel7"), new TableModelVO(7, "Prefabs/Game3D/TableModel8"), new TableModelVO(8, "Prefabs/Game3D/TableModel9")};
		
		/// <summary>
		/// Shifts the zero-based table id to the one-based folder name: tableid 0 gives
		/// "Models/table1/TableBG1Material", matching TableModel1 at index 0 of tableModels.
		/// </summary>
		public static string getBGMaterialPath(int tableid)
		{
			int id = tableid + 1;
			return "Models/table" + id + "/TableBG" + id + "Material";
		}
	}

}
