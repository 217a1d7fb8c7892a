using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using PaintDotNet;
using PaintDotNet.Effects;

namespace HexaGrid
{
	/// <summary>
	/// EffectPlugin
	/// </summary>
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName="Hexagonal Grid")]
	public class EffectPlugin : Effect
	{
		/// <summary>
		/// Name Effect
		/// </summary>
  		public static string StaticName
  		{
  			// Picks the text by exact equality of CICC with an English culture name; only an exact
  			// match selects a translation, and every other value returns the English text.
  			get
  			{
  				if(CICC == "French")
  				{
					 return "Grille hexagonale";
				}
  				if(CICC == "Russian")
  				{
					 return "Шестиугольная сетка";
				}
  				
				return "Hexagonal Grid";
			}
		}
		
		public static string StaticDescription
		{
   			get
   			{
				// Unlike StaticName, this matches on the culture's short Name and reads
				// CurrentUICulture on every call, so only the names "fr" and "ru" select a
				// translation.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "Outil de création de grilles hexagonales (nid d'abeille).";
					case "ru":
						return "Инструмент для создания шестиугольных сеток (ячеек).";
				}
				return "Tool for creating hexagonal grids (honeycomb).";
			}
		}
		
		public static string StaticCopyright
		{
			get
			{
  				// Same exact-match rule on CICC as StaticName.
  				if(CICC == "French")
  				{
					 return "Copyright © 2018 par Sample Author\nTous droits réservés.";
				}
  				if(CICC == "Russian")
  				{
					 return "Copyright ©Sample Author, 2018\nВсе права защищены.";
				}
  				return "Copyright © 2018 by Sample Author\nAll rights reserved.";
			}
		}

  		public static string StaticSubMenuName
  		{
   			get
   			{
    			// Places the effect in the host's Render submenu.
    			return SubmenuNames.Render;
   			}
  		}
		
  		public static Bitmap StaticIcon
  		{
   			get
   			{
				// The Bitmap(Type, string) constructor loads the embedded resource named by the
				// type's namespace plus this file name from the type's assembly; a new bitmap is
				// built on every read.
				return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png");
			}
		}
		
		#region [Variable]
		
		/// <summary>
		/// Captured once, when the class is first initialized, so a later change of UI culture in
		/// the same session does not affect StaticName or StaticCopyright.
		/// </summary>
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
		
		#endregion
		
		/// <summary>
		/// The base constructor receives the name, icon and submenu; the Configurable flag makes
		/// the host obtain settings from CreateConfigDialog.
		/// </summary>
		public EffectPlugin()
		: base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
		{
		}
		
		public override EffectConfigDialog CreateConfigDialog()
		{
			// The dialog produces the EffectPluginConfigToken that Render casts its parameters to.
			return new EffectPluginConfigDialog();
		}
		
		/// <summary>
		/// Render
		/// </summary>
		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			// Direct cast: a token of any other type throws InvalidCastException.
			EffectPluginConfigToken token = (EffectPluginConfigToken)parameters;
			// Bounding rectangle of the selection in integer pixels; the grid is anchored at its
			// centre, and the selection shape itself plays no further part here.
			Rectangle selection = this.EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
			
			ColorBgra color1 = token.Color1;
			ColorBgra color2 = token.Color2;
			ColorBgra colorspot = token.ColorSpot;
			
			// The colours' own alpha is replaced by TransAlpha on all three; the byte cast keeps
			// only the low eight bits, so the value is expected in 0-255.
			color1.A = (byte)(token.TransAlpha);
			color2.A = (byte)(token.TransAlpha);
			colorspot.A = (byte)(token.TransAlpha);
			
			int brushSize = token.BrushWidth;
			// Pens use the full BrushWidth; the decrement below only changes the dot size.
			Pen pen1 = new Pen(Color.FromArgb(color1.A, color1.R, color1.G, color1.B), brushSize);
			Pen pen2 = new Pen(Color.FromArgb(color2.A, color2.R, color2.G, color2.B), brushSize);
			// Shrinks the dots for widths above 2: BrushWidth 5 gives brushSize 4 and
			// brushSizePoint 8, while BrushWidth 2 stays at 2 and 4.
			if(brushSize > 2)
			{
				brushSize--;
			}
			int brushSizePoint = brushSize * 2;
			
			// Fills the corner dots with ColorSpot at the same TransAlpha as the lines.
			SolidBrush brush = new SolidBrush(colorspot);
			
			// Flat caps stop each segment exactly at its end point. Round caps add a half circle
			// of half the pen width at each end, so corners where segments meet look rounded.
			if(token.EndMode)
			{
				pen1.StartCap = LineCap.Flat;
				pen1.EndCap = LineCap.Flat;
				pen2.StartCap = LineCap.Flat;
				pen2.EndCap = LineCap.Flat;
			}
			else
			{
				pen1.StartCap = LineCap.Round;
				pen1.EndCap = LineCap.Round;
				pen2.StartCap = LineCap.Round;
				pen2.EndCap = LineCap.Round;
			}
			
			// Absolute x of the selection centre, not half of its width: Left 10 and Right 210
			// give 100 + 10 = 110. Integer division drops the half pixel of an odd width.
			long halfWidth = (selection.Right - selection.Left) / 2 + selection.Left;
			long halfHeight = (selection.Bottom - selection.Top) / 2 + selection.Top;
			
			int ha = token.SizeHexa;
			int hb = token.SizeHexb;
			
			bool mode1 = token.DrawMode1;
			bool mode2 = token.DrawMode2;
			bool mode3 = token.DrawMode3;
			bool mode4 = token.DrawMode4;
			bool mode5 = token.DrawMode5;
			bool mode6 = token.DrawMode6;
			bool spot = token.SpotCross;
			
			float x1 = 0;
			float y1 = 0;
			float x2 = 0;
			float y2 = 0;
			
			// ha·cos 60° and hb·sin 60° are the horizontal and vertical steps of one slanted edge
			// of a flat-topped cell. With SizeHexa = SizeHexb = 100 they are 50 and about 86.6, so
			// every segment, slanted or horizontal, is 100 long. A cell repeats every 6 steps
			// across (300) and 2 steps down (about 173.2).
			float dxMode1 = (float)((double)ha * Math.Cos(Math.PI * 60 / 180));
			float dyMode1 = (float)((double)hb * Math.Sin(Math.PI * 60 / 180));
			float dxMode1x6 = dxMode1 * 6;
			float dyMode1x2 = dyMode1 * 2;
			// Dividing back yields the single steps again; the paths below are built only from
			// these one-step values.
			float dxMode1x1 = dxMode1x6 / 6;
			float dyMode1x1 = dyMode1x2 / 2;
						
			// Same geometry turned a quarter turn, with sin and cos swapped. With sizes 100 and
			// 100 the steps are about 86.6 across and 50 down, and a cell repeats every 2 steps
			// across (about 173.2) and 6 down (300).
			float dxMode4 = (float)((double)ha * Math.Sin(Math.PI * 60 / 180));
			float dyMode4 = (float)((double)hb * Math.Cos(Math.PI * 60 / 180));
			float dxMode4x2 = dxMode4 * 2;
			float dyMode4x6 = dyMode4 * 6;
			float dxMode4x1 = dxMode4x2 / 2;
			float dyMode4x1 = dyMode4x6 / 6;
						
			// Cells on each side of the centre: the centre coordinate divided by the repeat
			// period, plus 2 for margin. For a selection 0..800 wide: 400 / 300 truncates to 1,
			// plus 2 gives 3. So x runs -3..2, and cell starts from -500 to 1000 cover the whole
			// width.
			int nbHexWidthMode1 = (int)(halfWidth / dxMode1x6) + 2;
			int nbHexHeightMode1 = (int)(halfHeight / dyMode1x2) + 2;
			
			int nbHexWidthMode4 = (int)(halfWidth / dxMode4x2) + 2;
			int nbHexHeightMode4 = (int)(halfHeight / dyMode4x6) + 2;
			
			// Start offsets of the three flat-topped variants: 0, 4 and 2 steps to the right,
			// which is 0, 200 and 100 pixels at size 100. Each variant draws the same path shifted
			// along x.
			float adxMode1h1 = 0;
			float adxMode1h2 = dxMode1 * 4;
			float adxMode1h3 = dxMode1 * 2;

			// The turned variants are shifted along y instead, by 0, 4 and 2 vertical steps.
			float adyMode4h1 = 0;
			float adyMode4h2 = dyMode4 * 4;
			float adyMode4h3 = dyMode4 * 2;
			
			// Render may run on several threads for different regions; locking the shared
			// destination Graphics keeps their smoothing, clip and drawing calls from
			// interleaving.
			lock (dstArgs.Graphics)
			{
				// Handles only the slice rois[startIndex] to rois[startIndex + length - 1]
				// assigned to this call.
				for (int n = startIndex; n < (startIndex+length); ++n)
				{
					Rectangle rect = rois[n];
					for (int y = rect.Top; y < rect.Bottom; ++y)
					{
						// Checked once per row; a cancelled render returns with the remaining
						// regions unwritten.
						if (this.IsCancelRequested) return;
						for (int x = rect.Left; x < rect.Right; ++x)
						{
							// Copies the source first, so lines land on the original image and the
							// region is fully written even where no line falls.
							dstArgs.Surface[x,y] = srcArgs.Surface[x,y];
						}
					}
					
					if(token.AntiAliased)
					{
						dstArgs.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					}
					else
					{
						dstArgs.Graphics.SmoothingMode = SmoothingMode.None;
					}

					// The whole grid is redrawn for every region; this clip keeps drawing inside
					// the current rectangle, the only area just copied from the source.
					dstArgs.Graphics.Clip = new Region(rect);

					// One loop serves all three flat-topped variants, so they share the same cell
					// indices.
					if(mode1 || mode2 || mode3)
					{
						for(int y = -nbHexHeightMode1; y < nbHexHeightMode1; y++)
						{
							if (this.IsCancelRequested) return;
							for(int x = -nbHexWidthMode1; x < nbHexWidthMode1; x++)
							{
								if(mode1)
								{
									// Traces one cell from its start (X, Y) with steps dx and dy.
									// Lines from X,Y and from X,Y+2dy meet at X+dx,Y+dy in a
									// right-pointing wedge. A horizontal edge runs back to that
									// point from X+3dx,Y+dy. From X+3dx,Y+dy a left-pointing wedge
									// spreads to X+4dx,Y+2dy and X+4dx,Y. A last horizontal edge
									// joins X+6dx,Y to X+4dx,Y, and X+6dx is where the next cell
									// starts.
									x1 = x * dxMode1x6 + halfWidth + adxMode1h1;
									y1 = y * dyMode1x2 + halfHeight;
									x2 = x1 + dxMode1x1;
									y2 = y1 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									y1 = y2 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x1 = x2 + dxMode1x1 * 2;
									y1 = y2;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x2 = x1 + dxMode1x1;
									y2 = y1 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									y2 = y1 - dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x1 = x2 + dxMode1x1 * 2;
									y1 = y2;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
								}
								if(mode2)
								{
									// Same six-segment path as mode 1, shifted right by four
									// steps.
									x1 = x * dxMode1x6 + halfWidth + adxMode1h2;
									y1 = y * dyMode1x2 + halfHeight;
									x2 = x1 + dxMode1x1;
									y2 = y1 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									y1 = y2 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x1 = x2 + dxMode1x1 * 2;
									y1 = y2;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x2 = x1 + dxMode1x1;
									y2 = y1 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									y2 = y1 - dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x1 = x2 + dxMode1x1 * 2;
									y1 = y2;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
								}
								if(mode3)
								{
									// Same six-segment path, shifted right by two steps.
									x1 = x * dxMode1x6 + halfWidth + adxMode1h3;
									y1 = y * dyMode1x2 + halfHeight;
									x2 = x1 + dxMode1x1;
									y2 = y1 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									y1 = y2 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x1 = x2 + dxMode1x1 * 2;
									y1 = y2;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x2 = x1 + dxMode1x1;
									y2 = y1 + dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									y2 = y1 - dyMode1x1;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
									x1 = x2 + dxMode1x1 * 2;
									y1 = y2;
									dstArgs.Graphics.DrawLine(pen1, x1, y1, x2, y2);
								}
							}
						}
					}

					// Turned family; its cell indices use the periods of the quarter-turned cell.
					if(mode4 || mode5 || mode6)
					{
						for(int y = -nbHexHeightMode4; y < nbHexHeightMode4; y++)
						{
							if (this.IsCancelRequested) return;
							for(int x = -nbHexWidthMode4; x < nbHexWidthMode4; x++)
							{
								if(mode4)
								{
									// Traces one turned cell with steps dx and dy. Lines from X,Y
									// and from X+2dx,Y meet at X+dx,Y+dy in a downward wedge. A
									// vertical edge rises to that point from X+dx,Y+3dy. From
									// X+dx,Y+3dy an upward wedge spreads to X+2dx,Y+4dy and
									// X,Y+4dy. A last vertical edge joins X,Y+6dy to X,Y+4dy, and
									// Y+6dy is where the next cell below starts.
									x1 = x * dxMode4x2 + halfWidth;
									y1 = y * dyMode4x6 + halfHeight + adyMode4h1;
									x2 = x1 + dxMode4x1;
									y2 = y1 + dyMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2 + dxMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2;
									y1 = y2 + dyMode4x1 * 2;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x2 = x1 + dxMode4x1;
									y2 = y1 + dyMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x2 = x1 - dxMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2;
									y1 = y2 + dyMode4x1 * 2;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
								}
								if(mode5)
								{
									x1 = x * dxMode4x2 + halfWidth;
									// Same path as mode 4, shifted down by four vertical steps.
									y1 = y * dyMode4x6 + halfHeight + adyMode4h2;
									x2 = x1 + dxMode4x1;
									y2 = y1 + dyMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2 + dxMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2;
									y1 = y2 + dyMode4x1 * 2;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x2 = x1 + dxMode4x1;
									y2 = y1 + dyMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x2 = x1 - dxMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2;
									y1 = y2 + dyMode4x1 * 2;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
								}
								if(mode6)
								{
									x1 = x * dxMode4x2 + halfWidth;
									// Same path as mode 4, shifted down by two vertical steps.
									y1 = y * dyMode4x6 + halfHeight + adyMode4h3;
									x2 = x1 + dxMode4x1;
									y2 = y1 + dyMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2 + dxMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2;
									y1 = y2 + dyMode4x1 * 2;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x2 = x1 + dxMode4x1;
									y2 = y1 + dyMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x2 = x1 - dxMode4x1;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
									x1 = x2;
									y1 = y2 + dyMode4x1 * 2;
									dstArgs.Graphics.DrawLine(pen2, x1, y1, x2, y2);
								}
							}
						}
					}
					
					// Dots are drawn after all lines, so no later segment covers them.
					if(spot)
					{
						// Offset and diameter of each dot. BrushWidth 5 gives brushSize 4, offset
						// (int)3.2 = 3 and diameter (int)6.4 = 6, so the dot is centred on the
						// point. BrushWidth 2 gives offset 1 and diameter 3, so the dot sits half
						// a pixel off centre.
						int xdotmodex = (int)(brushSize * 0.8);
						int dotmodex = (int)(brushSizePoint * 0.8);
						
						// Walks the same coordinates as the line paths and fills a dot at both
						// ends of every segment. Points shared by several segments are filled more
						// than once, so a semi-transparent ColorSpot builds up there.
						if(mode1 || mode2 || mode3)
						{
							for(int y = -nbHexHeightMode1; y < nbHexHeightMode1; y++)
							{
								if (this.IsCancelRequested) return;
								for(int x = -nbHexWidthMode1; x < nbHexWidthMode1; x++)
								{
									if(mode1)
									{
										// Repeats the mode 1 line path step for step; the two must
										// change together.
										x1 = x * dxMode1x6 + halfWidth + adxMode1h1;
										y1 = y * dyMode1x2 + halfHeight;
										x2 = x1 + dxMode1x1;
										y2 = y1 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										y1 = y2 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode1x1 * 2;
										y1 = y2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 + dxMode1x1;
										y2 = y1 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										y2 = y1 - dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode1x1 * 2;
										y1 = y2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
									}
									if(mode2)
									{
										// Repeats the mode 2 line path step for step.
										x1 = x * dxMode1x6 + halfWidth + adxMode1h2;
										y1 = y * dyMode1x2 + halfHeight;
										x2 = x1 + dxMode1x1;
										y2 = y1 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										y1 = y2 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode1x1 * 2;
										y1 = y2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 + dxMode1x1;
										y2 = y1 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										y2 = y1 - dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode1x1 * 2;
										y1 = y2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
									}
									if(mode3)
									{
										// Repeats the mode 3 line path step for step.
										x1 = x * dxMode1x6 + halfWidth + adxMode1h3;
										y1 = y * dyMode1x2 + halfHeight;
										x2 = x1 + dxMode1x1;
										y2 = y1 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										y1 = y2 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode1x1 * 2;
										y1 = y2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 + dxMode1x1;
										y2 = y1 + dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										y2 = y1 - dyMode1x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode1x1 * 2;
										y1 = y2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
									}
								}
							}
						}

						// Dots for the turned family follow the mode 4-6 line paths the same way.
						if(mode4 || mode5 || mode6)
						{
							for(int y = -nbHexHeightMode4; y < nbHexHeightMode4; y++)
							{
								if (this.IsCancelRequested) return;
								for(int x = -nbHexWidthMode4; x < nbHexWidthMode4; x++)
								{
									if(mode4)
									{
										// Repeats the mode 4 line path step for step; the two must
										// change together.
										x1 = x * dxMode4x2 + halfWidth;
										y1 = y * dyMode4x6 + halfHeight + adyMode4h1;
										x2 = x1 + dxMode4x1;
										y2 = y1 + dyMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2;
										y1 = y2 + dyMode4x1 * 2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 + dxMode4x1;
										y2 = y1 + dyMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 - dxMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2;
										y1 = y2 + dyMode4x1 * 2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
									}
									if(mode5)
									{
										// Repeats the mode 5 line path step for step.
										x1 = x * dxMode4x2 + halfWidth;
										y1 = y * dyMode4x6 + halfHeight + adyMode4h2;
										x2 = x1 + dxMode4x1;
										y2 = y1 + dyMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2;
										y1 = y2 + dyMode4x1 * 2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 + dxMode4x1;
										y2 = y1 + dyMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 - dxMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2;
										y1 = y2 + dyMode4x1 * 2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
									}
									if(mode6)
									{
										// Repeats the mode 6 line path step for step.
										x1 = x * dxMode4x2 + halfWidth;
										y1 = y * dyMode4x6 + halfHeight + adyMode4h3;
										x2 = x1 + dxMode4x1;
										y2 = y1 + dyMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2 + dxMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2;
										y1 = y2 + dyMode4x1 * 2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 + dxMode4x1;
										y2 = y1 + dyMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x2 = x1 - dxMode4x1;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
										x1 = x2;
										y1 = y2 + dyMode4x1 * 2;
										dstArgs.Graphics.FillEllipse(brush, x1 - xdotmodex, y1 - xdotmodex, dotmodex, dotmodex);
										dstArgs.Graphics.FillEllipse(brush, x2 - xdotmodex, y2 - xdotmodex, dotmodex, dotmodex);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
