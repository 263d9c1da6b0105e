/*
 * Switches the fonts of a WinForms control tree, including Xceed combo boxes and SmartUI controls
 * and items, to the face that ResourceUtils.FontName gives for the current language. Each
 * UpdateFont overload changes its own target inside a try whose errors are ignored, then recurses
 * into the children outside that try. Heights are saved and restored around each font change so
 * the new font does not resize the control. EnsureControlWidth is independent of the rest: it only
 * widens a control to fit its text.
 */
using System.Windows.Forms;
using System.Drawing;

using Xceed.Grid;
using Xceed.Editors;
using Xceed.SmartUI;

namespace QuariTo.AlbeNix.Signatures.Resources
{
	public static class FontUtils
	{
		public static void UpdateFont(Control ctrl)
		{
			try
			{
                // Only the zh and ja codes change anything here; for any other language the switch
                // does nothing and only the child walk below runs.
                switch (ResourceUtils.Language)
                {
                    case ResourceUtils.langTChinese:
                        // The drop-down control is updated through its own recursive call before
                        // the combo box itself.
                        if (ctrl is WinComboBox)
                            UpdateFont((ctrl as WinComboBox).DropDownControl);

						int originalCtrlHeight = ctrl.Height;

                        ctrl.Font = new Font(ResourceUtils.FontName, ctrl.Font.Size, ctrl.Font.Style);
						ctrl.Height = originalCtrlHeight;
                        break;
                    case ResourceUtils.langJapanese:
                        if(ctrl is WinComboBox) {
                            WinComboBox comboBox = ctrl as WinComboBox;
                            // Rows are fixed at 18 px, then the loop grows the drop-down one pixel
                            // at a time until it is taller than before and at least one row high:
                            // a drop-down starting at 10 ends at 18, one starting at 100 ends at
                            // 101.
                            comboBox.DropDownControl.DataRowTemplate.Height = 18;

                            int defaultHeight = comboBox.DropDownSize.Height;
                            int newHeight = comboBox.DropDownSize.Height;

                            while(comboBox.DropDownSize.Height <= defaultHeight ||
                                  comboBox.DropDownSize.Height < comboBox.DropDownControl.DataRowTemplate.Height)
                            {
                                newHeight++;
                                comboBox.DropDownSize = new Size(comboBox.Width, newHeight);
                            }

                            UpdateFont(comboBox.DropDownControl);
                        }

                        // SmartItem children are not Controls, so the SmartControl overload is
                        // called to reach them; that overload sets the font, and it is set once
                        // more below.
                        if (ctrl is SmartControl) 
							UpdateFont(ctrl as SmartControl);
				
						int ctrlHeight = ctrl.Height;
						float fontSize = ctrl.Font.Size;
                        // Sizes strictly between 8 and 11.1 become 9, so 10 or 11 pt turns into 9,
                        // while 8 or 12 pt keep their size.
                        if(fontSize > 8.0f && fontSize < 11.1f)
                            fontSize = 9.0f;

                        ctrl.Font = new Font(ResourceUtils.FontName, fontSize, ctrl.Font.Style);
						ctrl.Height = ctrlHeight;
                        break;
                }
            }
            catch
			{
			}

			// This loop sits outside the try, so children are still visited when this control's
			// font change throws.
			foreach (Control childControl in ctrl.Controls)
				UpdateFont(childControl);
		}

		public static void UpdateFont(SmartControl ctrl)
		{
            try
			{
                switch (ResourceUtils.Language)
				{
					case ResourceUtils.langTChinese:
						int originalCtrlHeight = ctrl.Height;
						ctrl.Font = new Font(ResourceUtils.FontName, ctrl.Font.Size, ctrl.Font.Style);
						ctrl.Height = originalCtrlHeight;
						break;
					case ResourceUtils.langJapanese:
						int ctrlHeight = ctrl.Height;
						float fontSize = ctrl.Font.Size;
						if(fontSize > 8.0f && fontSize < 11.1f)
							fontSize = 9.0f;
						
						ctrl.Font = new Font(ResourceUtils.FontName, fontSize, ctrl.Font.Style);
						ctrl.Height = ctrlHeight;
						break;
				}
			}
			catch
			{
			}

			foreach (SmartItem childControl in ctrl.Items)
				UpdateFont(childControl);
		}

		public static void UpdateFont(SmartItem ctrl)
		{
            try
			{
                switch (ResourceUtils.Language)
				{
					case ResourceUtils.langTChinese:
						ctrl.Font = new Font(ResourceUtils.FontName, ctrl.Font.Size, ctrl.Font.Style);
						break;
					case ResourceUtils.langJapanese:
						float fontSize = ctrl.Font.Size;
						if(fontSize > 8.0f && fontSize < 11.1f)
							fontSize = 9.0f;
						
						ctrl.Font = new Font(ResourceUtils.FontName, fontSize, ctrl.Font.Style);
						break;
				}
			}
			catch
			{
			}

			foreach (SmartItem childControl in ctrl.Items)
				UpdateFont(childControl);
		}

		public static void EnsureControlWidth(Control ctrl)
		{
			// The Graphics is disposed by the using block; a failed measurement is ignored and
			// leaves the width unchanged.
			using(Graphics g = ctrl.CreateGraphics())
			{
				try
				{
					SizeF textSize = g.MeasureString(ctrl.Text, ctrl.Font);

					// add 30px width to checkboxes to account for actual space check box takes up
					if(ctrl is WinCheckBox)
						textSize = new SizeF(textSize.Width + 30, textSize.Height);

					// The control only ever widens: text measured at 100.6 px on a narrower
					// control sets Width to 105, while a control already at least that wide is
					// left alone.
					if(ctrl.Width < textSize.Width)
						ctrl.Width = (int)(textSize.Width) + 5;
				}
				catch
				{
				}
			}
		}
	}
}
