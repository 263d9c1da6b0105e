/*
 * Saves window and grid layout for WinForms screens in the HKEY_LOCAL_MACHINE registry hive and
 * restores it later. It also keeps a per-wizard flag for skipping a welcome step. Each public Load
 * or Save entry point builds a layout key from either the assembly's file name or a component name
 * the caller passes in, opens or creates a child key for the control, and hands that key to a
 * private recursive walker. The walker reads or writes form, panel and Xceed grid column settings.
 * Detail grids take their own path and store only column sort and width under a "<grid
 * name>_DetailGrid" key. Saving creates application keys under the Layout key but never creates
 * the Layout key itself, so CheckLayoutKeyExists has to run before the first save, and errors
 * inside the try blocks are swallowed by empty catch blocks.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

using Xceed.Grid;
using Xceed.Editors;
using System.IO;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    using Registry = Microsoft.Win32.Registry;

    /// <summary>
    /// Static and stateless: every call opens and closes its own registry keys, so the only thing
    /// calls share is what is stored in the registry.
    /// </summary>
    public class LayoutUtils
    {
        /// <summary>
        /// Name of the child that CheckLayoutKeyExists creates under REG_PP. It must match the last
        /// segment of REG_PP_LAYOUT, or later opens of that path will not find it.
        /// </summary>
        private const string REG_LAYOUT         = "Layout";
        private const string REG_PP				= @"Software\QuariTo\AlbeNix\8";
        private const string REG_PP_LAYOUT      = @"Software\QuariTo\AlbeNix\8\Layout";
        /// <summary>
        /// Same path as REG_PP_LAYOUT with a trailing separator, so a name can be appended
        /// directly: REG_PP_LAYOUT_EXT + "Tool.dll" addresses Layout\Tool.dll.
        /// </summary>
        private const string REG_PP_LAYOUT_EXT  = @"Software\QuariTo\AlbeNix\8\Layout\";
        /// <summary>
        /// Holds string values named "skipwelcome_" plus a wizard name. SetSkipWelcomStepInWizard
        /// writes them and SkipWelcomStepInWizard reads them.
        /// </summary>
        private const string REG_PP_WIZARDS		= @"Software\QuariTo\AlbeNix\8\Wizards";

        #region Check and Load/Save layout

        /// <summary>
        /// Ensure the layout key exists.
        /// </summary>
        public static void CheckLayoutKeyExists()
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            try
            {
                moHKLM = Registry.LocalMachine;
                // This read-only probe decides whether anything needs creating. When Layout
                // already exists the method does nothing more.
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT);
                if (moPP_Layout == null)
                {
                    // The parent is opened with write access because CreateSubKey needs it. If the
                    // parent path is absent, nothing is created and later saves find no Layout
                    // key. Access errors here are swallowed.
                    moPP_Layout = moHKLM.OpenSubKey(REG_PP, true);
                    if (moPP_Layout != null)
                    {
                        moPP_Layout.CreateSubKey(REG_LAYOUT);
                        moPP_Layout.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Load the size of the control with the specific layout.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="control"></param>
        /// <returns>If the load succeeded or not</returns>
        public static bool LoadControlSize(Assembly assembly, Control control)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;

            try
            {
                // The key segment is the assembly's file name with its extension and without its
                // folder, so an assembly loaded from ...\Tool.dll reads Layout\Tool.dll whichever
                // folder it runs from.
                FileInfo oFI = new FileInfo(assembly.Location);
                String AppName = oFI.Name;

                moHKLM = Registry.LocalMachine;
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + AppName);
                if (moPP_Layout == null)
                    return false;

                // Keyed by control.Name. LoadControls then looks for prefixed subkeys such as
                // "Form_" plus that name inside this key.
                moApp_Layout = moPP_Layout.OpenSubKey(control.Name);
                if (moApp_Layout == null)
                    return false;

                LoadControls(control, moApp_Layout);

            }
            catch { }
            finally
            {
                // Closed innermost first. The finally block also runs on the early return false
                // paths.
                if ( moApp_Layout != null )
                    moApp_Layout.Close();

                if ( moPP_Layout != null )
                    moPP_Layout.Close();

                if ( moHKLM != null )
                    moHKLM.Close();
            }

            // Reached both on full success and after a swallowed exception, for example a value
            // missing during LoadControls. True therefore means the two keys existed, not that
            // every value was applied, and the layout may be only partly restored.
            return true;
        }

        /// <summary>
        /// Load the size of the control with the specific ComponentName layout.
        /// </summary>
        /// <param name="ComponentName">Use this name to load/save layout instead of assembly/control.name.</param>
        /// <param name="control">The control to size</param>
        /// <returns></returns>
        public static bool LoadControlSizeEx(string ComponentName, Control control)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;

            try
            {
                // Nothing is created on load. A missing component or control key just yields false
                // and leaves the control as designed.
                moHKLM = Registry.LocalMachine;
                // Same lookup as the assembly overload, except the first segment is ComponentName
                // taken verbatim instead of a file name.
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + ComponentName);
                if (moPP_Layout == null)
                    return false;

                moApp_Layout = moPP_Layout.OpenSubKey(control.Name);
                if (moApp_Layout == null)
                    return false;

                LoadControls(control, moApp_Layout);
            }
            catch { }
            finally
            {
                if (moApp_Layout != null)
                    moApp_Layout.Close();

                if (moPP_Layout != null)
                    moPP_Layout.Close();

                if (moHKLM != null)
                    moHKLM.Close();
            }

            return true;
        }

        /// <summary>
        /// Load a gridcontrols layout including detailgrid layout.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="gridctrl"></param>
        /// <param name="detailgrid"></param>
        /// <returns></returns>
        public static bool LoadControlSize(Assembly assembly, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;

            try
            {
                FileInfo oFI = new FileInfo( assembly.Location );
                String AppName = oFI.Name; 

                moHKLM = Registry.LocalMachine;
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + AppName);
                if ( moPP_Layout == null )
                    return false;

                // The grid's own key is not read here. The detail grid's columns live in a key
                // named after the grid, so a grid named grdMain reads
                // grdMain_DetailGrid\Col_<FieldName>.
                moApp_Layout = moPP_Layout.OpenSubKey(((Control)gridctrl).Name + "_DetailGrid");
                if ( moApp_Layout == null )
                    return false;

                // Calls the DetailGrid overload of LoadControls, which handles only columns and
                // does not recurse.
                LoadControls(detailgrid, moApp_Layout);
            }
            catch { }
            finally
            {
                if ( moApp_Layout != null)
                    moApp_Layout.Close();

                if ( moPP_Layout != null)
                    moPP_Layout.Close();

                if ( moHKLM != null)
                    moHKLM.Close();
            }

            return true;
        }

        /// <summary>
        /// Load a gridcontrols layout including detailgrid layout.
        /// </summary>
        /// <param name="ComponentName">Use this instead of assembly name to load/save layout.</param>
        /// <param name="gridctrl"></param>
        /// <param name="detailgrid"></param>
        /// <returns></returns>
        public static bool LoadControlSizeEx(string ComponentName, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;

            try
            {
                moHKLM = Registry.LocalMachine;
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + ComponentName);
                if ( moPP_Layout == null )
                    return false;

                // Same key naming as the assembly overload, under the ComponentName segment.
                moApp_Layout = moPP_Layout.OpenSubKey(((Control)gridctrl).Name + "_DetailGrid");
                if ( moApp_Layout == null )
                    return false;

                LoadControls(detailgrid, moApp_Layout);
            }
            catch { }
            finally
            {
                if (moApp_Layout != null)
                    moApp_Layout.Close();

                if (moPP_Layout != null)
                    moPP_Layout.Close();

                if (moHKLM != null)
                    moHKLM.Close();
            }

            return true;
        }

        /// <summary>
        /// Load a controls layout. Must be called from member to enable access for protected forms
        /// </summary>
        private static void LoadControls(Control ParentControl, RegistryKey ParentKey)
        {
            // Each branch reads a subkey named by a type prefix plus the control's Name, always
            // directly under ParentKey. Nested controls get no nested keys, so two controls of the
            // same kind with the same Name read the same values.
            if (ParentControl is System.Windows.Forms.Form)
            {
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)ParentControl;
                RegistryKey moFormKey = ParentKey.OpenSubKey("Form_" + ParentControl.Name);
                if (moFormKey != null)
                {
                    // Registry values come back boxed. An absent value returns null and the int
                    // cast throws, which ends the whole walk and is swallowed by the public
                    // caller.
                    int iState = (int)moFormKey.GetValue("WindowState");
                    // 1 is the marker SaveControls writes for a maximized form. Any other stored
                    // value is treated as a normal window.
                    if (iState == 1)
                        form.WindowState = FormWindowState.Maximized;
                    else if (form.FormBorderStyle == FormBorderStyle.Sizable)
                    {
                        // Bounds are applied only to resizable forms. A fixed-border form that was
                        // not maximized keeps its designer size and position.
                        form.WindowState = FormWindowState.Normal;
                        form.Height = (int)moFormKey.GetValue("Height");
                        form.Width = (int)moFormKey.GetValue("Width");
                        form.Top = (int)moFormKey.GetValue("Top");
                        form.Left = (int)moFormKey.GetValue("Left");
                    }
                    moFormKey.Close();
                }
            }
            else if (ParentControl is GridControl)
            {
                GridControl gridcontrol = (GridControl)ParentControl;
                RegistryKey moGridKey = ParentKey.OpenSubKey("Grid_" + ParentControl.Name);
                if (moGridKey != null)
                {
                    // Iterates the grid's current columns, so stored keys for columns that no
                    // longer exist are ignored and new columns keep their defaults.
                    foreach (Column column in gridcontrol.Columns)
                    {
                        RegistryKey moColumnKey = moGridKey.OpenSubKey("Col_" + column.FieldName);
                        if (moColumnKey != null)
                        {
                            // A stored Sort equal to (int)SortDirection.Descending restores
                            // descending order. A value that is neither Ascending nor Descending
                            // falls to None.
                            int iSort = (int)moColumnKey.GetValue("Sort");
                            switch (iSort)
                            {
                                case (int)SortDirection.Ascending:
                                    column.SortDirection = SortDirection.Ascending;
                                    break;
                                case (int)SortDirection.Descending:
                                    column.SortDirection = SortDirection.Descending;
                                    break;
                                default:
                                    column.SortDirection = SortDirection.None;
                                    break;
                            }
                            column.Width = (int)moColumnKey.GetValue("Width");
                            moColumnKey.Close();
                        }
                    }
                    moGridKey.Close();
                }
            }
            else if (ParentControl is Panel)
            {
                Panel panel = (Panel)ParentControl;
                // Fill-docked panels are skipped because their bounds follow the parent. For other
                // panels all four bounds are applied whether or not the panel is visible.
                if (panel.Dock != DockStyle.Fill)
                {
                    RegistryKey moPanelKey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                    if ( moPanelKey != null )
                    {
						panel.Height = (int)moPanelKey.GetValue("Height");
                        panel.Width = (int)moPanelKey.GetValue("Width");
                        panel.Top = (int)moPanelKey.GetValue("Top");
                        panel.Left = (int)moPanelKey.GetValue("Left");
                        moPanelKey.Close();
                    }
                }
            }
            else if (ParentControl is WinPanel)
            {
                // Same handling as the Panel branch, applied to WinPanel controls.
                WinPanel panel = (WinPanel)ParentControl;
                if (panel.Dock != DockStyle.Fill)
                {
                    RegistryKey moPanelKey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                    if ( moPanelKey != null )
                    {
						panel.Height = (int)moPanelKey.GetValue("Height");
                        panel.Width = (int)moPanelKey.GetValue("Width");
                        panel.Top = (int)moPanelKey.GetValue("Top");
                        panel.Left = (int)moPanelKey.GetValue("Left");
                        moPanelKey.Close();
                    }
                }
            }

            // Recursion visits every child after any matched branch, so a form's panels and grids
            // are restored in one pass. DateTimePickerWF children and everything inside them are
            // not visited.
            foreach ( Control childcontrol in ParentControl.Controls )
            {
                if ( !(childcontrol is QuariTo.Editor.DateTimePickerWF))
                    LoadControls( childcontrol, ParentKey );
            }
        }

        /// <summary>
        /// Load a detailgrids layout.
        /// </summary>
        private static void LoadControls(DetailGrid detailgrid, RegistryKey ParentKey)
        {
            // Column keys sit directly under the "_DetailGrid" key with no "Grid_" level, matching
            // how SaveControls(DetailGrid, ...) writes them.
            foreach (Column column in detailgrid.Columns)
            {
                RegistryKey moColumnKey = ParentKey.OpenSubKey("Col_" + column.FieldName);
                if (moColumnKey != null)
                {
                    // The same unboxing rule applies: a missing Sort or Width throws and stops all
                    // remaining columns.
                    int iSort = (int)moColumnKey.GetValue("Sort");
                    switch ( iSort )
                    {
                        case (int)SortDirection.Ascending:
                            column.SortDirection = SortDirection.Ascending;
                            break;
                        case (int)SortDirection.Descending:
                            column.SortDirection = SortDirection.Descending;
                            break;
                        default:
                            column.SortDirection = SortDirection.None;
                            break;
                    }

                    column.Width = (int)moColumnKey.GetValue("Width");
                    moColumnKey.Close();
                }
            }

        }

        /// <summary>
        /// Save the size of the control with the specific layout.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="control"></param>
        public static void SaveControlSize(Assembly assembly, Control control)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;
            
            try
            {
                FileInfo oFI = new FileInfo(assembly.Location);
                String AppName = oFI.Name;

                moHKLM = Registry.LocalMachine;
                // HKML\..\Layout
                moPP_Layout = moHKLM.OpenSubKey( REG_PP_LAYOUT_EXT + AppName, true);
                if (moPP_Layout == null)
                {
                    // The application key is created on demand, but Layout itself must already
                    // exist. If it does not, this OpenSubKey returns null, the CreateSubKey call
                    // throws, the exception is swallowed and nothing is saved.
                    RegistryKey moLayout = moHKLM.OpenSubKey(REG_PP_LAYOUT, true);
                    moLayout.CreateSubKey(AppName);
                    moLayout.Close();

                    // Reopened with write access after creation. A null here ends the save
                    // silently.
                    moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + AppName, true);
                    if (moPP_Layout == null)
                        return;
                }

                // HKML\..\Layout\..
                moApp_Layout = moPP_Layout.OpenSubKey(control.Name, true);
                if (moApp_Layout == null)
                {
                    // Same create-then-reopen step, this time for the control's own key.
                    moPP_Layout.CreateSubKey(control.Name);
                    moApp_Layout = moPP_Layout.OpenSubKey(control.Name, true);
                    if (moApp_Layout == null)
                        return;
                }

                // Writes the whole control tree under the control's key. If an exception occurs
                // partway, the values already written stay in place.
                SaveControls(control, moApp_Layout);

            }
            catch { }
            finally
            {
                if ( moApp_Layout != null )
                    moApp_Layout.Close();

                if ( moPP_Layout != null)
                    moPP_Layout.Close();

                if ( moHKLM != null )
                    moHKLM.Close();
            }
        }


        /// <summary>
        /// Save the size of the control with the specific layout.
        /// </summary>
        /// <param name="ComponentName">Use this instead of assembly name to load/save layout.</param>
        /// <param name="control"></param>
        public static void SaveControlSizeEx(string ComponentName, Control control)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;
            
            try
            {
                moHKLM = Registry.LocalMachine;
                // HKML\..\Layout
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + ComponentName, true);
                if (moPP_Layout == null)
                {
                    // Same Layout precondition as SaveControlSize, with ComponentName as the
                    // created child.
                    RegistryKey moLayout = moHKLM.OpenSubKey(REG_PP_LAYOUT, true);
                    moLayout.CreateSubKey(ComponentName);
                    moLayout.Close();

                    moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + ComponentName, true);
                    if (moPP_Layout == null)
                        return;
                }

                // HKML\..\Layout\..
                moApp_Layout = moPP_Layout.OpenSubKey(control.Name, true);
                if (moApp_Layout == null)
                {
                    moPP_Layout.CreateSubKey(control.Name);
                    moApp_Layout = moPP_Layout.OpenSubKey(control.Name, true);
                    if (moApp_Layout == null)
                        return;
                }

                // Identical to the assembly overload from here on. Only the first key segment
                // differs.
                SaveControls(control, moApp_Layout);

            }
            catch { }
            finally
            {
                if (moApp_Layout != null)
                    moApp_Layout.Close();

                if (moPP_Layout != null)
                    moPP_Layout.Close();

                if (moHKLM != null)
                    moHKLM.Close();
            }
        }

        /// <summary>
        /// Save a gridcontrols layout including detailgrid layout.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="gridctrl"></param>
        /// <param name="detailgrid"></param>
        public static void SaveControlSize(Assembly assembly, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;

            try
            {
                FileInfo oFI = new FileInfo(assembly.Location);
                String AppName = oFI.Name; 

                moHKLM = Registry.LocalMachine;
                // HKML\.\Layout
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + AppName, true);
                if ( moPP_Layout == null )
                {
                    RegistryKey moLayout = moHKLM.OpenSubKey(REG_PP_LAYOUT, true);
                    moLayout.CreateSubKey(AppName);
                    moLayout.Close();

                    moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + AppName, true);
                    if ( moPP_Layout == null )
                        return;
                }

                // HKML\.\Layout\.
                moApp_Layout = moPP_Layout.OpenSubKey( ((Control)gridctrl).Name + "_DetailGrid", true);
                if ( moApp_Layout == null )
                {
                    // The key name is the grid's Name plus "_DetailGrid", the same name the Load
                    // detail-grid overloads read.
                    moPP_Layout.CreateSubKey(((Control)gridctrl).Name + "_DetailGrid");
                    moApp_Layout = moPP_Layout.OpenSubKey(((Control)gridctrl).Name + "_DetailGrid", true);
                    if ( moApp_Layout == null )
                        return;
                }

                // Only detail-grid columns are written here. The grid control's own columns are
                // stored only when SaveControls(Control, ...) reaches the grid, under its "Grid_"
                // key.
                SaveControls(detailgrid, moApp_Layout);
            }
            catch { }
            finally
            {
                if ( moApp_Layout != null)
                    moApp_Layout.Close();

                if ( moPP_Layout != null )
                    moPP_Layout.Close();

                if ( moHKLM != null )
                    moHKLM.Close();
            }
        }

        /// <summary>
        /// Save a gridcontrols layout including detailgrid layout.
        /// </summary>
        /// <param name="ComponentName">Use this instead of assembly name to load/save layout.</param>
        /// <param name="gridctrl"></param>
        /// <param name="detailgrid"></param>
        public static void SaveControlSizeEx(string ComponentName, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey moHKLM = null;
            RegistryKey moPP_Layout = null;
            RegistryKey moApp_Layout = null;

            try
            {
                moHKLM = Registry.LocalMachine;
                // HKML\.\Layout
                moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + ComponentName, true);
                if (moPP_Layout == null)
                {
                    RegistryKey moLayout = moHKLM.OpenSubKey(REG_PP_LAYOUT, true);
                    moLayout.CreateSubKey(ComponentName);
                    moLayout.Close();

                    moPP_Layout = moHKLM.OpenSubKey(REG_PP_LAYOUT_EXT + ComponentName, true);
                    if (moPP_Layout == null)
                        return;
                }

                // HKML\.\Layout\.
                moApp_Layout = moPP_Layout.OpenSubKey(((Control)gridctrl).Name + "_DetailGrid", true);
                if (moApp_Layout == null)
                {
                    moPP_Layout.CreateSubKey(((Control)gridctrl).Name + "_DetailGrid");
                    moApp_Layout = moPP_Layout.OpenSubKey(((Control)gridctrl).Name + "_DetailGrid", true);
                    if (moApp_Layout == null)
                        return;
                }

                SaveControls(detailgrid, moApp_Layout);
            }
            catch { }
            finally
            {
                if (moApp_Layout != null)
                    moApp_Layout.Close();

                if (moPP_Layout != null)
                    moPP_Layout.Close();

                if (moHKLM != null)
                    moHKLM.Close();
            }
        }

        /// <summary>
        /// Save a controls layout. Must be called from member to enable access for protected forms
        /// </summary>
        /// <param name="ParentControl"></param>
        /// <param name="ParentKey"></param>
        private static void SaveControls( Control ParentControl, RegistryKey ParentKey )
        {
            // Mirrors LoadControls and creates each prefixed subkey on first save. A failed
            // creation returns from this call, which also skips the rest of this control's
            // subtree.
            if ( ParentControl is System.Windows.Forms.Form )
            {
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)ParentControl;
                RegistryKey moFormKey = ParentKey.OpenSubKey("Form_" + ParentControl.Name, true);
                if ( moFormKey == null )
                {
                    // The handle from CreateSubKey is closed and the key is reopened with write
                    // access for the SetValue calls below.
                    RegistryKey moTmpKey = ParentKey.CreateSubKey("Form_" + ParentControl.Name);
                    moTmpKey.Close();
                    moFormKey = ParentKey.OpenSubKey("Form_" + ParentControl.Name, true);
                    if ( moFormKey == null )
                        return;
                }

                // While minimized, Height, Width, Top and Left describe the minimized window, so
                // RestoreBounds supplies the normal-state rectangle instead. A maximized form
                // saves its maximized bounds, which LoadControls ignores when it restores the
                // maximized state.
                bool bMin = form.WindowState == FormWindowState.Minimized;
                moFormKey.SetValue("Height", bMin ? form.RestoreBounds.Height : form.Height);
                moFormKey.SetValue("Width", bMin ? form.RestoreBounds.Width : form.Width);
                moFormKey.SetValue("Top", bMin ? form.RestoreBounds.Top : form.Top);
                moFormKey.SetValue("Left", bMin ? form.RestoreBounds.Left : form.Left);
				// Only Maximized is kept apart. A minimized form is written as Normal, together
				// with its restore bounds.
				FormWindowState state = form.WindowState;
				// The literal 1 is not the enum's value for Maximized; the enum numbers Minimized
				// as 1 and Maximized as 2. LoadControls compares against the same literal, so the
				// two places must change together.
				if (state == FormWindowState.Maximized)
					moFormKey.SetValue("WindowState", 1);
                else
                    moFormKey.SetValue("WindowState", (int)FormWindowState.Normal);
                moFormKey.Close();
            }
            else if (ParentControl is GridControl)
            {
                GridControl gridcontrol = (GridControl)ParentControl;
                RegistryKey moGridKey = ParentKey.OpenSubKey("Grid_" + ParentControl.Name, true);
                if ( moGridKey == null )
                {
                    RegistryKey moTmpKey = ParentKey.CreateSubKey("Grid_" + ParentControl.Name);
                    moTmpKey.Close();
                    moGridKey = ParentKey.OpenSubKey("Grid_" + ParentControl.Name, true);
                    if ( moGridKey == null )
                        return;
                }

                // Every current column gets a key, so the stored set only grows and keys for
                // removed columns remain.
                foreach ( Column column in gridcontrol.Columns )
                {
                    RegistryKey moColumnKey = moGridKey.OpenSubKey("Col_" + column.FieldName, true);
                    if ( moColumnKey == null )
                    {
                        RegistryKey moTmpKey = moGridKey.CreateSubKey("Col_" + column.FieldName);
                        moTmpKey.Close();
                        moColumnKey = moGridKey.OpenSubKey("Col_" + column.FieldName, true);
                        // Returning here abandons the remaining columns and every child of this
                        // grid.
                        if ( moColumnKey == null )
                            return;
                    }

                    // Normalizes the sort to three stored values, so LoadControls' switch only
                    // ever sees Ascending, Descending or None.
                    switch ( column.SortDirection )
                    {
                        case SortDirection.Ascending:
                            moColumnKey.SetValue("Sort", (int)SortDirection.Ascending);
                            break;
                        case SortDirection.Descending:
                            moColumnKey.SetValue("Sort", (int)SortDirection.Descending);
                            break;
                        default:
                            moColumnKey.SetValue("Sort", (int)SortDirection.None);
                            break;
                    }

                    moColumnKey.SetValue("Width", column.Width);
                    moColumnKey.Close();
                }
                moGridKey.Close();
            }
            else if ( ParentControl is Panel )
            {
                Panel panel = (Panel)ParentControl;
                // Unlike loading, saving also requires the panel to be visible. A hidden panel
                // keeps whatever bounds were stored the last time it was saved while shown.
                if ( ParentControl.Visible && panel.Dock != DockStyle.Fill )
                {
                    RegistryKey moPanelKey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                    if ( moPanelKey == null )
                    {
                        RegistryKey moTmpKey = ParentKey.CreateSubKey("Panel_" + ParentControl.Name);
                        moTmpKey.Close();
                        moPanelKey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                        if ( moPanelKey == null )
                            return;
                    }

                    moPanelKey.SetValue("Height", panel.Height);
                    moPanelKey.SetValue("Width", panel.Width);
                    moPanelKey.SetValue("Top", panel.Top);
                    moPanelKey.SetValue("Left", panel.Left);
                    moPanelKey.Close();
                }
            }
            else if ( ParentControl is WinPanel )
            {
                // Same visibility and dock rule as the Panel branch, applied to WinPanel controls.
                WinPanel panel = (WinPanel)ParentControl;
                if ( ParentControl.Visible && panel.Dock != DockStyle.Fill )
                {
                    RegistryKey moPanelKey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                    if ( moPanelKey == null )
                    {
                        RegistryKey moTmpKey = ParentKey.CreateSubKey("Panel_" + ParentControl.Name);
                        moTmpKey.Close();
                        moPanelKey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                        if ( moPanelKey == null )
                            return;
                    }

                    moPanelKey.SetValue("Height", panel.Height);
                    moPanelKey.SetValue("Width", panel.Width);
                    moPanelKey.SetValue("Top", panel.Top);
                    moPanelKey.SetValue("Left", panel.Left);
                    moPanelKey.Close();
                }
            }

            // Same traversal as LoadControls: every child is visited with the same ParentKey, and
            // DateTimePickerWF subtrees are skipped, so load and save cover the same controls.
            foreach ( Control childcontrol in ParentControl.Controls )
            {
                if (!(childcontrol is QuariTo.Editor.DateTimePickerWF))
                    SaveControls( childcontrol, ParentKey );
            }
        }

        /// <summary>
        /// Save a detailgrid layout.
        /// </summary>
        private static void SaveControls(DetailGrid detailgrid, RegistryKey ParentKey)
        {
            // Writes each column directly under the "_DetailGrid" key. If a column key cannot be
            // created, the method returns before any later columns are written.
            foreach (Column column in detailgrid.Columns)
            {
                RegistryKey moColumnKey = ParentKey.OpenSubKey("Col_" + column.FieldName, true);
                if (moColumnKey == null)
                {
                    RegistryKey moTmpKey = ParentKey.CreateSubKey("Col_" + column.FieldName);
                    moTmpKey.Close();
                    moColumnKey = ParentKey.OpenSubKey("Col_" + column.FieldName, true);
                    if (moColumnKey == null)
                        return;
                }

                switch (column.SortDirection)
                {
                    case SortDirection.Ascending:
                        moColumnKey.SetValue("Sort", (int)SortDirection.Ascending);
                        break;
                    case SortDirection.Descending:
                        moColumnKey.SetValue("Sort", (int)SortDirection.Descending);
                        break;
                    default:
                        moColumnKey.SetValue("Sort", (int)SortDirection.None);
                        break;
                }

                moColumnKey.SetValue("Width", column.Width);
                moColumnKey.Close();
            }
        }


		/// <summary>
		/// Skip To Welcome step in wizard if settings exist. 
		/// Else dont skip and create key value as needed.
		/// </summary>
		/// <param name="WizardName"></param>
		/// <returns>Skip or not</returns>
		public static bool SkipWelcomStepInWizard(string WizardName)
		{
			RegistryKey moHKLM			= null;
			RegistryKey moLayout_Wizard = null;

			moHKLM = Registry.LocalMachine;
			// Opened read-only and outside the try. When the Wizards key is missing this is null.
			moLayout_Wizard = moHKLM.OpenSubKey(REG_PP_WIZARDS);

			// Returns true only when the value is exactly the string "1". A missing key, a missing
			// value or a non-string value (the as cast gives null) each throws on the Equals call
			// and falls through to false.
			try
			{			
				// Wizard Key.找不到返回null，如果REG_PP_WIZARDS文件夹键不存在，则这里会出现异常，只能用try..exception捞住。
                if((moLayout_Wizard.GetValue("skipwelcome_" + WizardName) as string).Equals("1"))
					return true;
			}
			catch{}
			finally
			{
				if(moLayout_Wizard != null)
					moLayout_Wizard.Close();

				if(moHKLM != null)
					moHKLM.Close();
			}

			// Also reached when the value is some string other than "1".
			return false;
		}

		/// <summary>
		/// Dont Skip To Welcome step in wizard if settings exist. 
		/// Else dont skip and create key value as needed.
		/// </summary>
		/// <param name="WizardName"></param>
		public static void SetSkipWelcomStepInWizard(string WizardName)
		{
			RegistryKey moHKLM			= null;
			RegistryKey moLayout_Wizard = null;

			moHKLM = Registry.LocalMachine;

			try
			{			
				// CreateSubKey creates any missing keys along the whole path, so this works on a
				// registry with no vendor keys yet, provided HKLM is writable.
				moLayout_Wizard = moHKLM.CreateSubKey( REG_PP_WIZARDS );
				moLayout_Wizard.Close();

				// Reopened with write access. A permission failure here is swallowed and the flag
				// stays unset.
				moLayout_Wizard = moHKLM.OpenSubKey( REG_PP_WIZARDS, true );
                // Stores the string "1", which is the exact value SkipWelcomStepInWizard compares
                // against.
                moLayout_Wizard.SetValue("skipwelcome_" + WizardName, "1");
			}
			catch{}
			finally
			{
				if(moLayout_Wizard != null)
					moLayout_Wizard.Close();

				if(moHKLM != null)
					moHKLM.Close();
			}
		}

        #endregion
    }
}
