/*
 * A form that wraps one SteamGaugePanel and persists its own layout. The constructor restores
 * size, position, title and panel state from a slot of WsdlClientSettings.SteamGaugeWindows, or
 * starts with defaults when the index is missing or out of range. A context menu built once from
 * the gauge spec files adds gauges and edits title, background, label colours, layout mode and the
 * open-at-once flag. Most menu edits go into mState and the panel at once, but reach the settings
 * only when SaveLayout serializes mState back into the slot. Data, almanac and animation calls are
 * passed straight to the panel.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using DalleRo;

namespace WMR100WxStation {
	/// <summary>
	/// A window holding one SteamGaugePanel. Its layout (SteamGaugeWinState) is kept as XML text at
	/// slot Index of WsdlClientSettings.SteamGaugeWindows; a new window (Index -1) takes the next
	/// free slot when its layout is first saved.
	/// </summary>
	internal class SteamGaugeWindow : Form {
		private SteamGaugePanel mPanel;
		private SteamGaugeWinState mState;
		private SteamGaugeSpecFiles[] mSpecFiles;
		private int mIndex;
		/// <summary>
		/// Number of temperature sensor channels, taken from the initial record; it sizes the
		/// channel submenus for the temperature and humidity gauge kinds.
		/// </summary>
		private int mChannels;
		/// <summary>
		/// Non-null only while the Fill layout is chosen; PaintFillImage draws it because
		/// ImageLayout has no such mode.
		/// </summary>
		private Image mFillImage;
		private System.Resources.ResourceManager mStrings;

		public SteamGaugeWindow (SteamGaugeSpecFiles[] SpecFiles, WMR100DataRecord InitialData,
		                         WxUnits DataUnits, WxUnits DisplayUnits, int Index) {
			mStrings = new System.Resources.ResourceManager ("WMR100WxStation.SteamGaugeStrings", GetType ().Assembly);
			mSpecFiles = SpecFiles;
			mChannels = InitialData.Temperatures.Length;
			mPanel = new SteamGaugePanel (SpecFiles, InitialData, DataUnits, DisplayUnits);
			mPanel.Dock = DockStyle.Fill;
			mPanel.Paint += new PaintEventHandler (PaintFillImage);
			// Repainting on every resize makes the Fill image scale with the panel rather than
			// keep its old size.
			mPanel.Resize += delegate { mPanel.Invalidate (); };
			Controls.Add (mPanel);
			StringCollection saved = WsdlClientSettings.Default.SteamGaugeWindows;
			// A missing collection, a negative index or one past the end all count as a new
			// window, which gets a slot on its first SaveLayout.
			mIndex = saved != null && Index >= 0 && Index < saved.Count ? Index : -1;
			if (mIndex >= 0) {
				mState = ParseState (saved[mIndex]);
				// Manual start position is needed for the restored Location to be used instead of
				// a system-chosen one.
				StartPosition = FormStartPosition.Manual;
				Location = mState.Location;
				Size = mState.Size;
				mPanel.Initialize (mState.GaugePanelState);
			}
			else {
				mState.Title = "Steam Gauges";
				// A new window records the form's current back colour, so ApplyBackground below
				// leaves it unchanged.
				mState.BackgroundColor = BackColor.ToArgb ();
			}
			Text = mState.Title;
			ApplyBackground ();
			mPanel.ContextMenuStrip = BuildMenu ();
		}

		public static SteamGaugeWinState ParseState (string Xml) {
			XmlSerializer serializer = new XmlSerializer (typeof (SteamGaugeWinState));
			// Malformed text makes Deserialize throw, and the constructor does not catch it.
			return (SteamGaugeWinState)serializer.Deserialize (new StringReader (Xml));
		}

		public int Index {
			get { return mIndex; }
		}

		public bool NeedsAlmanacData {
			get { return mPanel.NeedsAlmanacData; }
		}

		public bool NeedsAdvancedAlmanacData {
			get { return mPanel.NeedsAdvancedAlmanacData; }
		}

		public void UpdateData (WMR100DataRecord NewData, WMR100ValidityRecord Valid,
		                        WMR100DataRecord NewMin, WMR100DataRecord NewMax) {
			mPanel.UpdateData (NewData, Valid, NewMin, NewMax);
		}

		public void UpdateAlmanac (AlmanacData Almanac, CelestialBodyInfo[] Bodies) {
			mPanel.UpdateAlmanac (Almanac, Bodies);
		}

		public bool UpdateAnimation () {
			return mPanel.UpdateAnimation ();
		}

		/// <summary>
		/// Writes the window's state into its settings slot and saves the settings.
		/// </summary>
		public void SaveLayout () {
			// The window's current size, position and title overwrite whatever mState held, so a
			// save records the window as it appears now.
			mState.Size = Size;
			mState.Location = Location;
			mState.Title = Text;
			mState.GaugePanelState = mPanel.GetXmlState ();
			XmlSerializer serializer = new XmlSerializer (typeof (SteamGaugeWinState));
			StringWriter writer = new StringWriter ();
			serializer.Serialize (writer, mState);
			StringCollection saved = WsdlClientSettings.Default.SteamGaugeWindows;
			// Without saved windows a new collection is made, and the assignment further down
			// stores it in the settings.
			if (saved == null)
				saved = new StringCollection ();
			if (mIndex < 0 || mIndex >= saved.Count)
				mIndex = saved.Add (writer.ToString ());
			else
				saved[mIndex] = writer.ToString ();
			WsdlClientSettings.Default.SteamGaugeWindows = saved;
			// Save raises SettingsSaving, which the WsdlClientSettings constructor hooks to
			// SettingsUtilities.AssignAllBeforeSave.
			WsdlClientSettings.Default.Save ();
		}

		private void ApplyBackground () {
			BackColor = Color.FromArgb (mState.BackgroundColor);
			Image image = null;
			// The image is loaded only when enabled and the file exists; otherwise image stays
			// null and any earlier background image is cleared.
			if (mState.UseBackgroundImage && File.Exists (mState.BackgroundImagePath))
				image = Image.FromFile (mState.BackgroundImagePath);
			// ExtendedLayout follows ImageLayout's values and adds Fill, drawn by PaintFillImage.
			bool fill = mState.BackgroundImageLayout == (int)ExtendedLayout.Fill;
			mFillImage = fill ? image : null;
			// For Fill the panel's own background image is cleared, so the picture is not drawn
			// twice.
			mPanel.BackgroundImage = fill ? null : image;
			if (!fill)
				mPanel.BackgroundImageLayout = (ImageLayout)mState.BackgroundImageLayout;
			mPanel.Invalidate ();
		}

		/// <summary>
		/// Fill scales the image to cover the whole panel, keeping its aspect ratio, centred.
		/// </summary>
		private void PaintFillImage (object sender, PaintEventArgs e) {
			if (mFillImage == null)
				return;
			// Example: a 400×300 panel and a 200×100 image give scales 2 and 3, so 3 wins; the
			// image is drawn 600×300 at (-100, 0), cropped left and right.
			float scale = Math.Max ((float)mPanel.Width / mFillImage.Width, (float)mPanel.Height / mFillImage.Height);
			float w = scale * mFillImage.Width, h = scale * mFillImage.Height;
			e.Graphics.DrawImage (mFillImage, (mPanel.Width - w) / 2, (mPanel.Height - h) / 2, w, h);
		}

		private ToolStripMenuItem Item (string Name, EventHandler Click) {
			// A name missing from SteamGaugeStrings falls back to the name itself as the item's
			// text.
			string text = mStrings.GetString (Name);
			ToolStripMenuItem item = new ToolStripMenuItem (text == null ? Name : text);
			item.Name = Name;
			if (Click != null)
				item.Click += Click;
			return item;
		}

		private ContextMenuStrip BuildMenu () {
			ContextMenuStrip menu = new ContextMenuStrip ();
			ToolStripMenuItem add = Item ("tsmiAddGauge", null);
			// Kinds are taken by index, so spec file k must describe SteamGaugeKind k; the loop
			// stops at whichever of the two counts is smaller.
			for (int k = 0; k < mSpecFiles.Length && k < (int)SteamGaugeKind.NumGaugeKinds; k++) {
				SteamGaugeKind kind = (SteamGaugeKind)k;
				int options = mSpecFiles[k].Options == null ? 0 : mSpecFiles[k].Options.Length;
				// Kinds without options are skipped, except the two almanac kinds, which still get
				// one entry with option 0.
				if (options == 0 && kind != SteamGaugeKind.Almanac && kind != SteamGaugeKind.AdvancedAlmanac)
					continue;
				// Temperature and humidity kinds show one sensor channel each.
				int channels = kind >= SteamGaugeKind.TempDewPt && kind <= SteamGaugeKind.RH ? mChannels : 1;
				ToolStripMenuItem kindItem = Item (kind.ToString (), null);
				// Submenus appear only when there is a choice: an option level when options exceed
				// one, a channel level when channels exceed one. Otherwise the kind item itself is
				// the clickable leaf, for example Tag {k, 0, 0} for one option and one channel.
				for (int o = 0; o < Math.Max (1, options); o++) {
					ToolStripMenuItem optionItem = kindItem;
					if (options > 1)
						kindItem.DropDownItems.Add (optionItem = new ToolStripMenuItem (mSpecFiles[k].Options[o].Name));
					for (int c = 0; c < channels; c++) {
						ToolStripMenuItem leaf = optionItem;
						if (channels > 1)
							optionItem.DropDownItems.Add (leaf = new ToolStripMenuItem (string.Format ("Ch {0}", c)));
						// The tag holds kind index, option index and channel, which AddGaugeClick
						// reads back in that order.
						leaf.Tag = new int[] { k, o, c };
						leaf.Click += new EventHandler (AddGaugeClick);
					}
				}
				add.DropDownItems.Add (kindItem);
			}
			menu.Items.Add (add);
			menu.Items.Add (Item ("tsmiTitle", new EventHandler (TitleClick)));

			ToolStripMenuItem background = Item ("tsmiBackground", null);
			background.DropDownItems.Add (Item ("tsmiBackgroundColor", new EventHandler (BackgroundColorClick)));
			background.DropDownItems.Add (Item ("tsmiDefaultBackground", new EventHandler (DefaultBackgroundClick)));
			ToolStripMenuItem imageMenu = Item ("tsmiBackgroundImageMenu", null);
			ToolStripMenuItem enable = Item ("tsmiImageEnable", new EventHandler (ImageEnableClick));
			enable.Checked = mState.UseBackgroundImage;
			imageMenu.DropDownItems.Add (enable);
			imageMenu.DropDownItems.Add (Item ("tsmiImageSelect", new EventHandler (ImageSelectClick)));
			ToolStripMenuItem layout = Item ("tsmiImageLayout", null);
			// In ExtendedLayout order: None (shown as Raw), Tile, Center, Stretch, Zoom, Fill.
			string[] layouts = { "tsmiLayoutRaw", "tsmiLayoutTile", "tsmiLayoutCenter", "tsmiLayoutStretch", "tsmiLayoutZoom", "tsmiLayoutFill" };
			for (int i = 0; i < layouts.Length; i++) {
				ToolStripMenuItem item = Item (layouts[i], new EventHandler (ImageLayoutClick));
				// The tag is the ExtendedLayout value, which ImageLayoutClick stores in
				// mState.BackgroundImageLayout.
				item.Tag = i;
				item.Checked = i == mState.BackgroundImageLayout;
				layout.DropDownItems.Add (item);
			}
			imageMenu.DropDownItems.Add (layout);
			background.DropDownItems.Add (imageMenu);
			menu.Items.Add (background);

			menu.Items.Add (LabelMenu ("tsmiLabelsBackground", "tsmiBackColor", "tsmiBackTransparency", true));
			menu.Items.Add (LabelMenu ("tsmiLabelsForeground", "tsmiForeColor", "tsmiForeTransparency", false));

			ToolStripMenuItem layoutMode = Item ("tsmiLayoutMode", new EventHandler (LayoutModeClick));
			// CheckOnClick flips Checked before Click is raised, so LayoutModeClick reads the new
			// state.
			layoutMode.CheckOnClick = true;
			menu.Items.Add (layoutMode);
			ToolStripMenuItem openAtOnce = Item ("tsmiOpenAtOnce", null);
			// OpenAtOnceClick tells yes from no by this exact name, so the two must stay in step.
			ToolStripMenuItem yes = Item ("tsimOpenAtOnceYes", new EventHandler (OpenAtOnceClick));
			ToolStripMenuItem no = Item ("tsmiOpenAtOnceNo", new EventHandler (OpenAtOnceClick));
			yes.Checked = mState.OpenAtOnce;
			no.Checked = !mState.OpenAtOnce;
			openAtOnce.DropDownItems.Add (yes);
			openAtOnce.DropDownItems.Add (no);
			menu.Items.Add (openAtOnce);
			menu.Items.Add (Item ("tsmiSaveLayout", delegate { SaveLayout (); }));
			return menu;
		}

		/// <summary>
		/// A colour item and a transparency submenu (0 to 100 %) for the gauge labels.
		/// </summary>
		private ToolStripMenuItem LabelMenu (string Name, string ColorName, string TransparencyName, bool Back) {
			ToolStripMenuItem menu = Item (Name, null);
			ToolStripMenuItem color = Item (ColorName, new EventHandler (LabelColorClick));
			color.Tag = Back;
			menu.DropDownItems.Add (color);
			ToolStripMenuItem transparency = Item (TransparencyName, null);
			for (int p = 0; p <= 100; p += 25) {
				ToolStripMenuItem item = new ToolStripMenuItem (string.Format ("{0} %", p), null,
				                                                new EventHandler (LabelTransparencyClick));
				// The tag holds the target alpha: 0 % gives 255 (opaque), 25 % gives 255 −
				// 6375/100 = 192 in integer arithmetic, and 100 % gives 0.
				item.Tag = new object[] { Back, 255 - p * 255 / 100 };
				transparency.DropDownItems.Add (item);
			}
			menu.DropDownItems.Add (transparency);
			return menu;
		}

		private void AddGaugeClick (object sender, EventArgs e) {
			int[] gauge = (int[])((ToolStripItem)sender).Tag;
			mPanel.AddGauge ((SteamGaugeKind)gauge[0], gauge[1], gauge[2]);
		}

		private void TitleClick (object sender, EventArgs e) {
			SimpleTextEntry entry = new SimpleTextEntry ();
			// The dialog's caption is the menu item's text, which may be the localized string.
			entry.Text = ((ToolStripItem)sender).Text;
			entry.UserText = Text;
			entry.ShowDialog (this);
			if (entry.Ok)
				Text = mState.Title = entry.UserText;
		}

		private void BackgroundColorClick (object sender, EventArgs e) {
			ColorDialog dialog = new ColorDialog ();
			dialog.Color = BackColor;
			if (dialog.ShowDialog (this) != DialogResult.OK)
				return;
			mState.BackgroundColor = dialog.Color.ToArgb ();
			ApplyBackground ();
		}

		private void DefaultBackgroundClick (object sender, EventArgs e) {
			// Reverts to the system control colour and turns the image off; the path is kept, so
			// re-enabling shows the same image.
			mState.BackgroundColor = SystemColors.Control.ToArgb ();
			mState.UseBackgroundImage = false;
			ApplyBackground ();
		}

		private void ImageEnableClick (object sender, EventArgs e) {
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			item.Checked = mState.UseBackgroundImage = !mState.UseBackgroundImage;
			ApplyBackground ();
		}

		private void ImageSelectClick (object sender, EventArgs e) {
			OpenFileDialog dialog = new OpenFileDialog ();
			dialog.Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif|*.*|*.*";
			if (dialog.ShowDialog (this) != DialogResult.OK)
				return;
			mState.BackgroundImagePath = dialog.FileName;
			mState.UseBackgroundImage = true;
			ApplyBackground ();
		}

		private void ImageLayoutClick (object sender, EventArgs e) {
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			mState.BackgroundImageLayout = (int)item.Tag;
			// Every item in this submenu is a layout item, so the cast holds, and only the clicked
			// one stays checked.
			foreach (ToolStripMenuItem other in item.Owner.Items)
				other.Checked = other == item;
			ApplyBackground ();
		}

		private void LabelColorClick (object sender, EventArgs e) {
			bool back = (bool)((ToolStripItem)sender).Tag;
			Color old = back ? mPanel.GaugeLabelBackColor : mPanel.GaugeLabelForeColor;
			ColorDialog dialog = new ColorDialog ();
			dialog.Color = old;
			if (dialog.ShowDialog (this) != DialogResult.OK)
				return;
			// The colour dialog has no alpha; the label keeps its transparency.
			SetLabelColor (back, Color.FromArgb (old.A, dialog.Color));
		}

		private void LabelTransparencyClick (object sender, EventArgs e) {
			object[] tag = (object[])((ToolStripItem)sender).Tag;
			bool back = (bool)tag[0];
			Color old = back ? mPanel.GaugeLabelBackColor : mPanel.GaugeLabelForeColor;
			// Only the alpha changes; the label's red, green and blue stay as they were.
			SetLabelColor (back, Color.FromArgb ((int)tag[1], old));
		}

		private void SetLabelColor (bool Back, Color NewColor) {
			if (Back)
				mPanel.GaugeLabelBackColor = NewColor;
			else
				mPanel.GaugeLabelForeColor = NewColor;
		}

		private void LayoutModeClick (object sender, EventArgs e) {
			// The panel takes the item's already toggled check state.
			mPanel.EnableLayout (((ToolStripMenuItem)sender).Checked);
		}

		private void OpenAtOnceClick (object sender, EventArgs e) {
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			// The choice stays in mState and reaches the settings only on the next SaveLayout.
			mState.OpenAtOnce = item.Name == "tsimOpenAtOnceYes";
			foreach (ToolStripMenuItem other in item.Owner.Items)
				other.Checked = other == item;
		}
	}
}
