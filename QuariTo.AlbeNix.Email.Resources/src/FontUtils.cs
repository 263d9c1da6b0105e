/*
 * Walks a Windows Forms control tree and replaces each control's font family with the one
 * ResourceUtils.FontName supplies, but only when ResourceUtils.Language is traditional Chinese or
 * Japanese. For any other language the Control overload still walks the tree but changes nothing.
 * The Control overload hands SmartUI controls to the SmartControl overload, which walks their
 * SmartItem trees, and it converts a combo box's drop-down grid before the combo box itself, so
 * one call on a form reaches nested controls. Each control's height is saved before the font
 * change and put back afterwards. EnsureControlWidth is separate: it widens a control so its text
 * fits.
 */
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.Editors;


namespace QuariTo.AlbeNix.Email.Resources
{
    /// <summary>
    /// コントロールのフォント名を変換するためのユーティリティクラスです。
    /// </summary>
    public static class FontUtils
    {
        /// <summary>指定されたコントロールのフォント名を、現在のロケールに合わせて変更します。</summary>
        /// <param name="ctrl">フォント名の変更を行うコントロール</param>
        public static void UpdateFont(Control ctrl)
        {
            // Any exception from the font change is swallowed, so one failing control does not
            // stop the walk, and its children below are still visited.
            try
            {
                // ResourceUtils.Language reads the registry on each access, so this switch reads
                // it again for every visited control.
                switch (ResourceUtils.Language)
                {
                    case ResourceUtils.langTChinese:
                        {
                            // The drop-down list is converted by a recursive call before the combo
                            // box's own font is changed.
                            if (ctrl is WinComboBox)
                            {
                                UpdateFont((ctrl as WinComboBox).DropDownControl);
                            }

                            // MS UI Gothic の高さが標準でないため、フォントを変更すると高さが狂うので一旦保持して、戻す
                            int org_height = ctrl.Height;

                            // Only the family changes, and the size and style are carried over
                            // from the current font.
                            ctrl.Font = new System.Drawing.Font(ResourceUtils.FontName, ctrl.Font.Size, ctrl.Font.Style);
                            ctrl.Height = org_height;
                            break;
                        }
                    case ResourceUtils.langJapanese:
                        {
                            // Rows are fixed at 18 pixels before the drop-down is resized, so the
                            // loop below compares against the new row height.
                            if (ctrl is WinComboBox)
                            {
                                (ctrl as WinComboBox).DropDownControl.DataRowTemplate.Height = 18;

                                // DropDownSizeをいじってサイズを調整する
                                int maxsize = (ctrl as WinComboBox).DropDownSize.Height, currentsize = (ctrl as WinComboBox).DropDownSize.Height;
                                // Grows the drop-down one pixel at a time until it is taller than
                                // its original height and at least one row tall. With an original
                                // height of 100, one step gives 101. With an original of 10, the
                                // loop runs up to 18.
                                while ((ctrl as WinComboBox).DropDownSize.Height <= maxsize || (ctrl as WinComboBox).DropDownSize.Height < (ctrl as WinComboBox).DropDownControl.DataRowTemplate.Height)
                                {
                                    currentsize++;
                                    (ctrl as WinComboBox).DropDownSize = new System.Drawing.Size((ctrl as WinComboBox).Width, currentsize);
                                }

                                UpdateFont((ctrl as WinComboBox).DropDownControl);
                            }

                            // A SmartUI control also has its items converted through the
                            // SmartControl overload. Its font is then set again below, and because
                            // the size is already 9 it stays 9.
                            if (ctrl is SmartControl)
                            {
                                UpdateFont((SmartControl)ctrl);
                            }

                            // MS Gothic の高さが標準でないため、フォントを変更すると高さが狂うので一旦保持して、戻す
                            int org_height = ctrl.Height;

                            // Sizes strictly between 8 and 11.1 points become 9. A 9.75-point font
                            // becomes 9, while 8 and 12 keep their size.
                            float fontsize = ctrl.Font.Size;

                            // 9ポイントと10ポイント相当の間に9.2ポイントがあるが、微妙に間違える
                            if (fontsize > 8 && fontsize < 11.1)
                                fontsize = 9;

                            ctrl.Font = new System.Drawing.Font(ResourceUtils.FontName, fontsize, ctrl.Font.Style);
                            ctrl.Height = org_height;
                            break;
                        }
                }
            }
            catch { }

            // This runs after the try block for every language, so children are visited even when
            // the font change failed or no change applied.
            foreach (Control child in ctrl.Controls)
            {
                UpdateFont(child);
            }
        }

        /// <summary>SmartUIのコントロールのフォント名を、現在のロケールに合わせて変更します。</summary>
        /// <param name="ctrl">フォント名の変更を行うSmartControl</param>
        public static void UpdateFont(SmartControl ctrl)
        {
            // Uses the same height-preserving conversion as the Control overload, without the
            // combo box step. Failures are ignored and the items are still walked.
            try
            {
                switch (ResourceUtils.Language)
                {
                    case ResourceUtils.langTChinese:
                        {
                            // MS UI Gothic の高さが標準でないため、フォントを変更すると高さが狂うので一旦保持して、戻す
                            int org_height = ctrl.Height;
                            ctrl.Font = new System.Drawing.Font(ResourceUtils.FontName, ctrl.Font.Size, ctrl.Font.Style);
                            ctrl.Height = org_height;
                            break;
                        }
                    case ResourceUtils.langJapanese:
                        {
                            // MS Gothic の高さが標準でないため、フォントを変更すると高さが狂うので一旦保持して、戻す
                            int org_height = ctrl.Height;

                            float fontsize = ctrl.Font.Size;

                            // 9ポイントと10ポイント相当の間に9.2ポイントがあるが、微妙に間違える
                            if (fontsize > 8 && fontsize < 11.1)
                                fontsize = 9;

                            ctrl.Font = new System.Drawing.Font(ResourceUtils.FontName, fontsize, ctrl.Font.Style);
                            ctrl.Height = org_height;
                            break;
                        }
                }
            }
            catch { }

            // Items are SmartItem objects rather than child controls, so they are reached through
            // their own overload.
            foreach (SmartItem item in ctrl.Items)
            {
                UpdateFont(item);
            }
        }

        /// <summary>SmartUIのコントロールのフォント名を、現在のロケールに合わせて変更します。</summary>
        /// <param name="ctrl">フォント名の変更を行うSmartItem</param>
        public static void UpdateFont(SmartItem ctrl)
        {
            // Items have no height to preserve, so only the font is replaced.
            try
            {
                switch (ResourceUtils.Language)
                {
                    case ResourceUtils.langTChinese:
                        {
                            ctrl.Font = new System.Drawing.Font(ResourceUtils.FontName, ctrl.Font.Size, ctrl.Font.Style);
                            break;
                        }
                    case ResourceUtils.langJapanese:
                        {
                            float fontsize = ctrl.Font.Size;

                            // 9ポイントと10ポイント相当の間に9.2ポイントがあるが、微妙に間違える
                            if (fontsize > 8 && fontsize < 11.1)
                                fontsize = 9;

                            ctrl.Font = new System.Drawing.Font(ResourceUtils.FontName, fontsize, ctrl.Font.Style);
                            break;
                        }
                }
            }
            catch { }

            // Recursing through sub-items converts items at any depth.
            foreach (SmartItem subctrl in ctrl.Items)
            {
                UpdateFont(subctrl);
            }
        }

        /// <summary>指定したCheckBoxのテキストが表示可能なように、コントロールを引き伸ばします。</summary>
        /// <param name="ctrl">テキストの大きさに合わせて大きさを調整するコントロール</param>
        public static void EnsureControlWidth(Control ctrl)
        {
            // The Graphics object is disposed when measuring ends. Errors inside the try leave the
            // width unchanged.
            using (System.Drawing.Graphics g = ctrl.CreateGraphics())
            {
                try
                {
                    System.Drawing.SizeF size = g.MeasureString(ctrl.Text, ctrl.Font);

                    // A check box needs room for its box beside the text, so 30 pixels are added.
                    if (ctrl is WinCheckBox)
                        size = new System.Drawing.SizeF(size.Width + 30, size.Height);

                    // The control is only ever widened, with 5 extra pixels, and never narrowed.
                    // Measured text of 80.4 pixels on a check box becomes 110.4, so a 100-pixel
                    // control grows to 115.
                    if (ctrl.Width < size.Width)
                        ctrl.Width = (int)size.Width + 5;
                }
                catch { }
            }
        }
    }
}
