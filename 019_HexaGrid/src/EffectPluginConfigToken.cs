/*
 * Holds every setting of the hex grid effect as public fields. The parameterless constructor sets
 * the defaults, and Clone returns an independent token through the copy constructor.
 */
using System.Drawing;
using PaintDotNet.Effects;

namespace HexaGrid
{
	/// <summary>
	/// Data model for effect plugin.
	/// </summary>
	public class EffectPluginConfigToken : EffectConfigToken
	{
		#region [Variable]
		
		public int SizeHexa;
		public int SizeHexb;
		public bool SizeLink;
		public int BrushWidth;
		/// <summary>
		/// Render uses this as the alpha of all three colours after a byte cast, so the range is
		/// 0-255; the default 255 is opaque.
		/// </summary>
		public int TransAlpha;
		public bool AntiAliased;
		public bool SpotCross;
		
		public bool DrawMode1;
		public bool DrawMode2;
		public bool DrawMode3;
		public bool DrawMode4;
		public bool DrawMode5;
		public bool DrawMode6;
		public bool EndMode;
		
		public Color Color1;
		public Color Color2;
		public Color ColorSpot;
		
		#endregion
		
		public EffectPluginConfigToken() : base()
		{
			// Defaults give a regular flat-topped grid of size 100 with 2-pixel antialiased black
			// lines, round caps and no dots.
			this.SizeHexa = 100;
			this.SizeHexb = 100;
			this.SizeLink = true;
						
			this.TransAlpha = 255;
			this.BrushWidth = 2;
			this.AntiAliased = true;
			this.SpotCross = false;
			
			this.DrawMode1 = true;
			this.DrawMode2 = false;
			this.DrawMode3 = false;
			this.DrawMode4 = false;
			this.DrawMode5 = false;
			this.DrawMode6 = false;
			this.EndMode = false;
			
			this.Color1 = Color.Black;
			this.Color2 = Color.Black;
			this.ColorSpot = Color.Gray;
		}
		
		/// <summary>
		/// Any field added above must also be copied here; otherwise clones carry the type's zero
		/// value for it instead of the source's value.
		/// </summary>
		protected EffectPluginConfigToken(EffectPluginConfigToken copyMe) : base(copyMe)
		{
			this.SizeHexa = copyMe.SizeHexa;
			this.SizeHexb = copyMe.SizeHexb;
			this.SizeLink = copyMe.SizeLink;
			
			this.TransAlpha = copyMe.TransAlpha;
			this.BrushWidth = copyMe.BrushWidth;
			this.AntiAliased = copyMe.AntiAliased;
			this.SpotCross = copyMe.SpotCross;
			
			this.DrawMode1 = copyMe.DrawMode1;
			this.DrawMode2 = copyMe.DrawMode2;
			this.DrawMode3 = copyMe.DrawMode3;
			this.DrawMode4 = copyMe.DrawMode4;
			this.DrawMode5 = copyMe.DrawMode5;
			this.DrawMode6 = copyMe.DrawMode6;
			this.EndMode = copyMe.EndMode;
			
			this.Color1 = copyMe.Color1;
			this.Color2 = copyMe.Color2;
			this.ColorSpot = copyMe.ColorSpot;
		}
		
		public override object Clone()
		{
			return new EffectPluginConfigToken(this);
		}
   }
}
