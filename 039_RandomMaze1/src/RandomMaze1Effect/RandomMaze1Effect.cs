/*
 * Renders a random maze into the selection as a Paint.NET effect, drawn with the primary color
 * over a copy of the source pixels. OnCreatePropertyCollection and OnCreateConfigUI define the
 * settings and label them in French, Russian or English. OnSetRenderInfo copies the chosen values
 * into instance fields, and OnRender hands each region of interest to RenderRI. RenderRI rebuilds
 * the whole wall grid on every call from the shared seed in randgen, then draws the walls clipped
 * to its own rectangle. Because randgen is picked once and kept until the Seed setting changes,
 * every region and thread replays the same random sequence, so the separately rendered tiles form
 * one maze.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using RandomMaze1;
using RandomMaze1.Properties;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;


namespace RandomMaze1Effect
{
	public class PluginSupportInfo : IPluginSupportInfo
	{
		public string Author { get { return "MelraRio"; } }
		/// <summary>
		/// Reads the first AssemblyCopyrightAttribute on the assembly; DisplayName likewise reads
		/// the first AssemblyProductAttribute.
		/// </summary>
		public string Copyright { get { return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; } }
		public string DisplayName { get { return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product; } }
		public Version Version { get { return this.GetType().Assembly.GetName().Version; } }
		public Uri WebsiteUri { get { return new Uri("http://forums.getpaint.net/index.php?showtopic=8448"); } }
		public string plugin_browser_Keywords
		{
			get
			{
				// Matches only the exact culture names "fr" and "ru"; a region-specific name such
				// as "fr-FR" falls through to the English keywords.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "labyrinthe|aléatoire|jeu|grille";
					case "ru":
						return "ru|Случайный лабиринт 1|maze|game|grid|play";
					default:
						return "maze|game|grid|play";
				}
			}
		}
		public string plugin_browser_Description
		{
			get
			{
				// Only French has its own text here; Russian and every other culture get the
				// English description.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "Crée un labyrinthe aléatoire avec une solution unique (jeu).";
					default:
						return "Create randomized maze which could be solved (game).";
				}
			}
		}
	}
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Random Maze 1")]
	public sealed class RandomMaze1Fx : PropertyBasedEffect
	{
		/// <summary>
		/// Each thread has its own Random; the initializer runs only for the thread that first
		/// touches the type, but RenderRI assigns a new instance before any use.
		/// </summary>
		[ThreadStatic]
		public static Random Rand = new Random();
		/// <summary>
		/// Read once when the type initializes; English names of region-specific cultures include
		/// the region in parentheses, so the "French" and "Russian" comparisons match only neutral
		/// cultures.
		/// </summary>
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

		public static string StaticName
		{
			get
			{
				if (CICC == "French") return "Labyrinthe aléatoire 1";
				else if (CICC == "Russian") return "Случайный лабиринт 1";
				else return "Random Maze 1";
			}
		}

		public static string StaticDescription
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "Crée un labyrinthe aléatoire avec une solution unique (jeu).";
					default:
						return "Create randomized maze which could be solved (game).";
				}
			}
		}

		public static string StaticCopyright
		{
			get
			{
				if (CICC == "French") return "Copyright ©2017 par MelraRio\nTous droits réservés.";
				else if (CICC == "Russian") return "Copyright ©MelraRio, 2017\nВсе права защищены.";
				else return "Copyright ©2017 by MelraRio\nAll rights reserved.";
			}
		}

		public static Bitmap StaticImage
		{
			get
			{
				return Resource.RandomMaze1;
			}
		}

		public static string StaticSubMenuName
		{
			get
			{
				return SubmenuNames.Render;
			}
		}

		/// <summary>
		/// Registers the localized name, the icon and the Render submenu; Configurable makes the
		/// host show the settings dialog.
		/// </summary>
		public RandomMaze1Fx()
			: base(RandomMaze1Fx.StaticName, (Image)StaticImage, RandomMaze1Fx.StaticSubMenuName, EffectFlags.Configurable)
		{
		}

		public enum PropertyNames
		{
			SizeX,
			Margin,
			BrushW,
			EndCaps,
			Seed,
			Square,
			Exit,
			AntiA
		}

		/// <summary>
		/// The order is significant: OnSetRenderInfo reads the choice as an int, and RenderRI maps
		/// 1, 2 and 3 to Round, Triangle and Square caps, while 0 keeps the pen's default flat
		/// caps.
		/// </summary>
		public enum CapsList
		{
			None,
			Round,
			Triangle,
			Square
		}

		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> props = new List<Property>();


			// SizeX is the number of cells per side, Margin the inset in pixels on each side of
			// the selection, and BrushW the pen width; the host keeps each within its minimum and
			// maximum.
			props.Add(new Int32Property(PropertyNames.SizeX, 20, 1, 300));
			props.Add(new Int32Property(PropertyNames.Margin, 10, 0, 100));
			props.Add(new Int32Property(PropertyNames.BrushW, 2, 1, 50));
			props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.EndCaps, CapsList.Round, false));
			// The Seed value never reaches the random generator; it only acts as a change trigger,
			// and any change makes OnSetRenderInfo discard randgen so a new maze is drawn.
			props.Add(new Int32Property(PropertyNames.Seed, 0, 0, 255));
			props.Add(new BooleanProperty(PropertyNames.AntiA, true));
			props.Add(new BooleanProperty(PropertyNames.Exit, true));
			props.Add(new BooleanProperty(PropertyNames.Square, true));



			return new PropertyCollection(props);
		}

		/// <summary>
		/// This is called by PropertyBasedEffect's implementation of Render() to obtain a ControlInfo
		/// instance that can be used to display configuration UI for the effect.
		/// </summary>
		/// <param name="props">The return value from OnCreatePropertyCollection().</param>
		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			// Starts from the default controls and then overrides labels, control types and slider
			// steps.
			ControlInfo ret = CreateDefaultConfigUI(props);

			// Shown as a button; each click changes the Seed value, which is what produces a new
			// maze.
			ret.SetPropertyControlType(PropertyNames.Seed, PropertyControlType.IncrementButton);


					if (CICC == "French"){
			ret.SetPropertyControlValue(PropertyNames.SizeX, ControlInfoPropertyNames.DisplayName, "Nombre de cellules");
						ret.SetPropertyControlValue(PropertyNames.Margin, ControlInfoPropertyNames.DisplayName, "Marge");
						ret.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Epaisseur du trait");
						ret.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Choisir la forme des bouts de lignes");
						// Labels each CapsList choice in the dropdown in the current language.
						PropertyControlInfo c = ret.FindControlForPropertyName(PropertyNames.EndCaps);
						c.SetValueDisplayName(CapsList.None, "Aucun");
						c.SetValueDisplayName(CapsList.Round, "Rond");
						c.SetValueDisplayName(CapsList.Square, "Carré");
						c.SetValueDisplayName(CapsList.Triangle, "Triangle");

						ret.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.DisplayName, "Options:");
						ret.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Regénérer");

						ret.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Anti-Alias");
						ret.SetPropertyControlValue(PropertyNames.Exit, ControlInfoPropertyNames.Description, "Montrer Départ/Sortie");
						ret.SetPropertyControlValue(PropertyNames.Square, ControlInfoPropertyNames.Description, "Labyrinthe carré");
					}
					else if (CICC == "Russian"){
			ret.SetPropertyControlValue(PropertyNames.SizeX, ControlInfoPropertyNames.DisplayName, "Количество ячеек");
						ret.SetPropertyControlValue(PropertyNames.Margin, ControlInfoPropertyNames.DisplayName, "Отступ");
						ret.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Размер линии");
						ret.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Форма окончания линий");
						PropertyControlInfo c = ret.FindControlForPropertyName(PropertyNames.EndCaps);
						c.SetValueDisplayName(CapsList.None, "Нет");
						c.SetValueDisplayName(CapsList.Round, "Круг");
						c.SetValueDisplayName(CapsList.Square, "Квадрат");
						c.SetValueDisplayName(CapsList.Triangle, "Треугольник");

						ret.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.DisplayName, "Параметры:");
						ret.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Перегенерировать");

						ret.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Сглаживание");
						ret.SetPropertyControlValue(PropertyNames.Exit, ControlInfoPropertyNames.Description, "Показать вход/выход");
						ret.SetPropertyControlValue(PropertyNames.Square, ControlInfoPropertyNames.Description, "Квадратный лабиринт");

					}
					else{
						ret.SetPropertyControlValue(PropertyNames.SizeX, ControlInfoPropertyNames.DisplayName, "Quantity of cells");
						ret.SetPropertyControlValue(PropertyNames.Margin, ControlInfoPropertyNames.DisplayName, "Margin");
						ret.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Brush Width");
						ret.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Select the ends of the lines");
						PropertyControlInfo c = ret.FindControlForPropertyName(PropertyNames.EndCaps);
						c.SetValueDisplayName(CapsList.None, "None");
						c.SetValueDisplayName(CapsList.Round, "Round");
						c.SetValueDisplayName(CapsList.Square, "Square");
						c.SetValueDisplayName(CapsList.Triangle, "Triangle");

						ret.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.DisplayName, "Options:");
						ret.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Reseed");

						ret.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Anti-Aliasing");
						ret.SetPropertyControlValue(PropertyNames.Exit, ControlInfoPropertyNames.Description, "Show Start/End");
						ret.SetPropertyControlValue(PropertyNames.Square, ControlInfoPropertyNames.Description, "Square maze");
					}



			ret.SetPropertyControlValue(PropertyNames.SizeX, ControlInfoPropertyNames.SliderLargeChangeX, 10);
			ret.SetPropertyControlValue(PropertyNames.SizeX, ControlInfoPropertyNames.SliderLargeChange, 3);
			ret.SetPropertyControlValue(PropertyNames.SizeX, ControlInfoPropertyNames.SliderLargeChangeY, 1);

			ret.SetPropertyControlValue(PropertyNames.Margin, ControlInfoPropertyNames.SliderLargeChangeX, 10);
			ret.SetPropertyControlValue(PropertyNames.Margin, ControlInfoPropertyNames.SliderLargeChange, 3);
			ret.SetPropertyControlValue(PropertyNames.Margin, ControlInfoPropertyNames.SliderLargeChangeY, 1);

			ret.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.SliderLargeChangeX, 5);
			ret.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.SliderLargeChange, 2);
			ret.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.SliderLargeChangeY, 1);


			
			// With the display names blank, each checkbox shows only the Description text set
			// above.
			ret.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.DisplayName, string.Empty);
			ret.SetPropertyControlValue(PropertyNames.Exit, ControlInfoPropertyNames.DisplayName, string.Empty);
			ret.SetPropertyControlValue(PropertyNames.Square, ControlInfoPropertyNames.DisplayName, string.Empty);

			

			return ret;
		}

		/// <summary>
		/// A property change here corresponds to what comes out of the ConfigDialog.
		/// </summary>
		/// <param name="newToken">The PropertyBasedEffectConfigToken that comes out of the ConfigDialog.</param>
		/// <param name="dstArgs">The destination surface that your effect will render to.</param>
		/// <param name="srcArgs">The source surface that the user created in the app.</param>
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			// 2 - Get the property values from the newToken and save them as instance variables.

			sizeX = (int)newToken.GetProperty<Int32Property>(PropertyNames.SizeX).Value;
			margin = (int)newToken.GetProperty<Int32Property>(PropertyNames.Margin).Value;
			brw = (int)newToken.GetProperty<Int32Property>(PropertyNames.BrushW).Value;
			AA = (bool)newToken.GetProperty<BooleanProperty>(PropertyNames.AntiA).Value;
			SE = (bool)newToken.GetProperty<BooleanProperty>(PropertyNames.Exit).Value;
			SQ = (bool)newToken.GetProperty<BooleanProperty>(PropertyNames.Square).Value;
			EC = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.EndCaps).Value;
			// Seed stays within 0 to 255, so the byte cast keeps its value. Comparing it with
			// seed2, the previous call's value, clears randgen only when the Seed changed; any
			// other setting change redraws the same maze at new sizes.
			seed = (byte)newToken.GetProperty<Int32Property>(PropertyNames.Seed).Value;
			if(seed!=seed2) randgen = 0;
			seed2 = seed;


			// 3 - Call the base class formula.
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);

			// Init is only ever assigned false, so RenderRI rebuilds the generator and the wall
			// grid on every call.
			Init = false;
		}

		/// <summary>
		/// Number of cells along each side of the maze.
		/// </summary>
		int sizeX;
		int margin;
		int brw;
		/// <summary>
		/// Index of the chosen CapsList value.
		/// </summary>
		int EC;
		byte seed;

		/// <summary>
		/// Seed value from the previous OnSetRenderInfo call, used to detect a Seed change.
		/// </summary>
		byte seed2;

		bool Init = false;
		bool AA = false;
		bool SQ = false;
		bool SE = false;

		/// <summary>
		/// Seed for Rand shared by all rendering threads; 0 means none has been chosen yet.
		/// </summary>
		int randgen;

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			// Add help button to effect UI
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

			System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

			// Text that follows the effect name in the help window: the version as
			// Major.Minor.Build.Revision, a blank line, then the description.
			string title = " V" + ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision + "\n\n" + RandomMaze1Fx.StaticDescription + "\n";

			// Add help text to the Help Button
			props[ControlInfoPropertyNames.WindowTitle].Value = RandomMaze1Fx.StaticName;
			props[ControlInfoPropertyNames.WindowHelpContent].Value = RandomMaze1Fx.StaticName + title + "\n" + RandomMaze1Fx.StaticCopyright;
			// This is a call to the base method to complete the customization of the config UI window.

			base.OnCustomizeConfigUIWindowProperties(props);
		}

		/// <summary>
		/// The effect calls OnRender() to do the actual rendering of the effect.
		/// </summary>
		/// <param name="rois">An array of regions to be rendered</param>
		/// <param name="startIndex">The start of the regions of rois that need to be rendered</param>
		/// <param name="length">How many regions to be rendered</param>
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			for (int i = startIndex; i < startIndex + length; i++)
			{
				Rectangle rect = rois[i];
				RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
			}
		}
		private void RenderRI(Surface dst, Surface src, Rectangle rect)
		{
			// Geometry comes from the whole selection, not from rect, so every region computes the
			// same cell positions.
			Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

			int maze = sizeX;
			// Row counter for generation, running from sizeX - 1 up to 1; row 0 is handled
			// separately.
			int mazeX = sizeX - 1;

			// Cell size in pixels; for a 400 by 300 selection with margin 10 and 20 cells, stepX =
			// 380 / 20 = 19 and stepY = 280 / 20 = 14.
			float stepX = (float)(selection.Right - selection.Left - 2 * margin) / maze; //X
			float stepY = (float)(selection.Bottom - selection.Top - 2 * margin) / maze; //Y
			// For a square maze both steps take the smaller value, 14 in the example, leaving
			// unused space on the wider side.
			if (SQ)
			{
				if (stepX < stepY) stepY = stepX;
				else stepX = stepY;
			}


			int L;

			ColorBgra PC = EnvironmentParameters.PrimaryColor;
			int penWidth = brw;
			// The pen uses the primary color, alpha included, at the chosen brush width.
			SolidBrush pp = new SolidBrush(Color.FromArgb(
			(int)PC.A, (int)PC.R, (int)PC.G, (int)PC.B));
			Pen p = new Pen(pp, penWidth);

			if (EC > 0)
			{
				switch (EC)
				{
					case 1:
						p.StartCap = LineCap.Round;
						p.EndCap = LineCap.Round;
						break;

					case 2:
						p.StartCap = LineCap.Triangle;
						p.EndCap = LineCap.Triangle;
						break;

					case 3:
						p.StartCap = LineCap.Square;
						p.EndCap = LineCap.Square;
						break;

					default:
						break;
				}
			}

			Random rand;
			if (!Init || randgen == 0)
			{
				rand = new Random();

				// CompareExchange writes only while randgen is still 0, so when threads race just
				// one chosen value is kept and the others read it on the next line.
				if (randgen == 0)
					Interlocked.CompareExchange(ref randgen, rand.Next(1 + Math.Abs(Thread.CurrentThread.GetHashCode() ^ (int)DateTime.Now.Ticks)), 0);

				// Seeding with randgen makes every call draw the same random sequence and so build
				// the same maze.
				Rand = new Random(randgen);
				Init = false;
			}

			// wall[x, y, k] holds walls for column x (1 to maze) in row y; k = 0 is the horizontal
			// segment along the cell's top edge and k = 1 the vertical segment along its left
			// edge. The extra size keeps indexes L - 1 and maze in range.
			bool[,,] wall = new bool[maze + 2, maze + 2, 3];
			// set and next link the cells of the current row; each cell starts linked only to
			// itself.
			int[] set = new int[maze + 2];
			int[] next = new int[maze + 2];

			if (!Init)
			{
				// Since set[0] is 1, column 1 always fails the L != prev test below, so its left
				// edge, the maze's left border, stays closed.
				set[0] = 1;
				for (L = maze; L > 0; L--)
				{
					set[L] = L;
					next[L] = L;
					wall[L, maze, 0] = true; // this east to be drawn
				}

				// Builds the rows from index sizeX - 1 toward index 1, then closes row 0 after the
				// loop.
				do // do for each maze row (from bottom to up)
				{

					for (L = maze; L > 0; L--) // randomly destroy walls and link neighbours sets
					{
						int prev = set[L - 1];
						// With probability one half, splices L into the links of column L - 1 and
						// clears the vertical wall between them; the join is refused when set[L -
						// 1] already holds L.
						if (L != prev && Rand.NextDouble() < 0.5)
						{
							next[prev] = next[L];
							set[next[L]] = prev;
							next[L] = L - 1;
							set[L - 1] = L;

							wall[L, mazeX, 1] = false;
						}
						else
						{
							wall[L, mazeX, 1] = true;
						}

						prev = set[L];
						// A cell whose set entry still points to itself always keeps its top edge
						// open toward row mazeX - 1; only a cell linked to another may be cut
						// loose and closed off, with probability one half.
						if (L != prev && Rand.NextDouble() < 0.5)
						{
							next[prev] = next[L];
							set[next[L]] = prev;
							set[L] = L; // reset L node
							next[L] = L;

							wall[L, mazeX, 0] = true;
						}
						else
						{
							wall[L, mazeX, 0] = false;
						}
					}
					mazeX--;

				} while (mazeX > 0);

				// close last row

				for (L = maze; L > 0; L--)
				{
					// Every top edge of row 0 is closed, forming the maze's top border.
					wall[L, 0, 0] = true;

					int prev = set[L - 1];

					// On this final row no upward passage is possible, so a cell still linked only
					// to itself (L == next[L]) is always joined to its left neighbor instead of
					// left to chance.
					if (L != prev && (L == next[L] || Rand.NextDouble() < 0.5))
					{
						next[prev] = next[L];
						set[next[prev]] = prev;
						next[L] = L - 1; set[next[L]] = L;

						wall[L, 0, 1] = false;
					}
					else wall[L, 0, 1] = true;


					// Unlinks L after its decision, ready for the next column.
					prev = set[L];
					next[prev] = next[L];
					set[next[L]] = prev;
					set[L] = L; // reset L node
					next[L] = L;
				}

				Init = false;
			}

			// Re-render src pixels to dst
			for (int y = rect.Top; y < rect.Bottom; ++y)
			{
			 	for (int x = rect.Left; x < rect.Right; ++x)
			 	{
			 		// Copies the source pixels of this region so the maze is drawn over the
			 		// original image.
			 		dst[x, y] = src[x, y];		
			 	}
			}

			// Create Graphics to draw on
			RenderArgs ra = new RenderArgs(dst);
			// The Graphics object draws directly onto the destination surface.
			Graphics gfx = ra.Graphics;
			if (AA)
				gfx.SmoothingMode = SmoothingMode.AntiAlias;
			else
				gfx.SmoothingMode = SmoothingMode.None;

			// Clipping to rect keeps this call from painting outside its region; other calls paint
			// the rest.
			Region clipVar = new Region(rect);
			gfx.Clip = clipVar;

			int CX = margin + selection.Left;
			int CY = margin + selection.Top;
			// Column 0 never has wall flags set, so x = 0 draws nothing.
			for (int y = 0; y < maze; y++)
			{ //Y loop
				for (int x = 0; x <= maze; x++)
				{ //X loop
					// Draws the top edge of cell x in row y; with CX = CY = 10, x = 3, y = 2 and
					// steps 19 and 14, the line runs from (48, 38) to (67, 38).
					if (wall[x, y, 0]) gfx.DrawLine(p, CX + (x - 1) * stepX, CY + y * stepY, CX + (x) * stepX, CY + (y) * stepY); // east wall
					// With Show Start/End on, the left edge of the top-left cell is skipped,
					// leaving the entrance gap.
					if (!SE || y > 0 || x > 1) // will not be drawn for exit hole
						if (wall[x, y, 1]) gfx.DrawLine(p, CX + (x - 1) * stepX, CY + y * stepY, CX + (x - 1) * stepX, CY + (y + 1) * stepY); // north wall

				} // end of X loop

				// Here y serves as a column index: each pass draws the bottom border segment under
				// column y + 1, so the loop covers the whole bottom edge.
				gfx.DrawLine(p, CX + y * stepX, CY + maze * stepY, CX + (y + 1) * stepX, CY + maze * stepY); // fill up south wall
				// Draws the right border one row at a time; with Show Start/End on, the segment
				// beside the bottom row is left out as the exit.
				if (!SE || y < maze - 1) gfx.DrawLine(p, CX + maze * stepX, CY + y * stepY, CX + maze * stepX, CY + (y + 1) * stepY); // fill up meaningless last east wall
			} // end of Y loop
		}
	}
}
