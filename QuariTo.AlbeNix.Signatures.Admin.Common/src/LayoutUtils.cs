/*
 * Saves and restores window layout in the local-machine registry: form bounds and maximized state,
 * each grid column's sort direction and width, and the bounds of panels not docked to fill. The
 * public Load and Save methods open or create
 * Software\QuariTo\AlbeNix\Signatures\2\Layout\<component>\<key>, where the component is the
 * assembly's file name or a caller-given name. They then pass that key to a recursive LoadControls
 * or SaveControls walk. Save writes integers as DWORDs, which Load casts back with (int). Saving
 * needs the Layout key, which CheckLayoutKeyExists creates. A per-wizard skip-welcome flag lives
 * under a sibling Wizards key.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Editors;

using QuariTo.Editor;

using Microsoft.Win32;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    /// <summary>
    /// All keys for one root control sit flat under that control's key, each named by a type prefix
    /// and a control name, for example Form_frmMain, Grid_gridUsers\Col_Name or Panel_pnlLeft. A
    /// detail grid instead gets its own key, &lt;grid name&gt;_DetailGrid, which holds
    /// Col_&lt;field&gt; keys directly.
    /// </summary>
    public class LayoutUtils
    {
        /// <summary>
        /// Creates the empty Layout key under ...\Signatures\2 when it is missing, so the Save
        /// methods have a parent in which to create their component key. Nothing is created when
        /// the \2 key itself is absent, and every exception, such as lacking write access to the
        /// local-machine hive, is swallowed.
        /// </summary>
        public static void CheckLayoutKeyExists()
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            try
            {
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout");
                if (regkeyInterface == null)
                {
                    // Reopened on the parent with write access, because the first open was
                    // read-only and CreateSubKey needs a writable key.
                    regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2", true);
                    if (regkeyInterface != null)
                    {
                        regkeyInterface.CreateSubKey("Layout");
                        regkeyInterface.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the layout of control and its descendants from the key named after the
        /// assembly's file name. Returns false only when the component key or the control's key is
        /// missing. Once both exist it returns true, even if reading a value threw and the walk was
        /// cut short.
        /// </summary>
        public static bool LoadControlSize(Assembly assembly, Control control)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                // Only the file name of the assembly's location is used, so C:\App\Admin.dll and a
                // copy in another folder share the key Layout\Admin.dll.
                FileInfo fminf = new FileInfo(assembly.Location);
                string filename = fminf.Name;
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + filename);
                if (regkeyInterface == null)
                    return false;

                // control.Name selects the layout key, so each saved root control needs a distinct
                // name within its component.
                regkeyLayout = regkeyInterface.OpenSubKey(control.Name);
                if (regkeyLayout == null)
                    return false;

                // A missing or non-DWORD value inside the walk throws, and the catch below ends
                // the restore there, so controls visited later keep their designer layout.
                LoadControls(control, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
            return true;
        }

        /// <summary>
        /// Same as LoadControlSize, but the component key is ComponentName instead of the assembly
        /// file name; it must match the name used with SaveControlSizeEx.
        /// </summary>
        public static bool LoadControlSizeEx(string ComponentName, Control control)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + ComponentName);
                if (regkeyInterface == null)
                    return false;

                regkeyLayout = regkeyInterface.OpenSubKey(control.Name);
                if (regkeyLayout == null)
                    return false;

                LoadControls(control, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
            return true;
        }

        public static bool LoadControlSize(Assembly assembly, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                FileInfo fminf = new FileInfo(assembly.Location);
                string filename = fminf.Name;
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + filename);
                if (regkeyInterface == null)
                    return false;

                // gridctrl supplies only the key name; its own columns are not touched.
                regkeyLayout = regkeyInterface.OpenSubKey(gridctrl.Name + "_DetailGrid");
                if (regkeyLayout == null)
                    return false;

                LoadControls(detailgrid, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
            return true;
        }

        /// <summary>
        /// Detail-grid restore keyed by ComponentName rather than by the assembly file name.
        /// </summary>
        public static bool LoadControlSizeEx(string ComponentName, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + ComponentName);
                if (regkeyInterface == null)
                    return false;

                regkeyLayout = regkeyInterface.OpenSubKey(gridctrl.Name + "_DetailGrid");
                if (regkeyLayout == null)
                    return false;

                LoadControls(detailgrid, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
            return true;
        }

        /// <summary>
        /// Applies the saved values for ParentControl according to its type, checking Form first,
        /// then GridControl, Panel and WinPanel, so at most one branch runs per control. It then
        /// recurses into the children with the same ParentKey. A missing subkey leaves the control
        /// unchanged.
        /// </summary>
        private static void LoadControls(Control ParentControl, RegistryKey ParentKey)
        {
            if (ParentControl is Form)
            {
                Form f = (Form)ParentControl;
                RegistryKey regkey = ParentKey.OpenSubKey("Form_" + ParentControl.Name);
                if (regkey != null)
                {
                    // The (int) cast needs a stored DWORD; a missing value gives null and throws,
                    // which ends the whole restore in the public caller.
                    int iWinState = (int)regkey.GetValue("WindowState");
                    // 1 is what SaveControls writes for a maximized form; any other value falls
                    // through to restoring the bounds.
                    if (iWinState == 1)
                    {
                        f.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        // Fixed-border and borderless forms keep their designed size and position;
                        // only sizable forms get the saved bounds.
                        if (f.FormBorderStyle == FormBorderStyle.Sizable)
                        {
                            // Normal is set before the bounds so that they apply to the restored
                            // window and not to a maximized one.
                            f.WindowState = FormWindowState.Normal;
                            f.Height = (int)regkey.GetValue("Height");
                            f.Width = (int)regkey.GetValue("Width");
                            f.Top = (int)regkey.GetValue("Top");
                            f.Left = (int)regkey.GetValue("Left");
                        }
                    }
                    regkey.Close();
                }
            }
            else if (ParentControl is GridControl)
            {
                GridControl thisgrid = (GridControl)ParentControl;
                RegistryKey regkey = ParentKey.OpenSubKey("Grid_" + ParentControl.Name);

                if (regkey != null)
                {
                    // Columns are matched by FieldName, not position, so a reordered or extended
                    // column set still finds its keys. Columns with no key keep their current sort
                    // and width.
                    foreach (Xceed.Grid.Column column in thisgrid.Columns)
                    {
                        RegistryKey colkey = regkey.OpenSubKey("Col_" + column.FieldName);
                        if (colkey != null)
                        {
                            // Sort codes mirror SaveControls: 1 is ascending, 2 is descending, and
                            // anything else, such as the 0 this class saves, means no sort.
                            switch ((int)colkey.GetValue("Sort"))
                            {
                                case 1:
                                    column.SortDirection = Xceed.Grid.SortDirection.Ascending;
                                    break;
                                case 2:
                                    column.SortDirection = Xceed.Grid.SortDirection.Descending;
                                    break;
                                default:
                                    column.SortDirection = Xceed.Grid.SortDirection.None;
                                    break;
                            }
                            column.Width = (int)colkey.GetValue("Width");
                            colkey.Close();
                        }
                    }
                    regkey.Close();
                }
            }
            else if (ParentControl is Panel)
            {
                Panel panel = (Panel)ParentControl;
                // A panel docked to fill is sized by its container, so saved bounds are neither
                // applied to it nor saved for it.
                if (panel.Dock != DockStyle.Fill)
                {
                    RegistryKey regkey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                    if (regkey != null)
                    {
                        panel.Height = (int)regkey.GetValue("Height");
                        panel.Width = (int)regkey.GetValue("Width");
                        panel.Top = (int)regkey.GetValue("Top");
                        panel.Left = (int)regkey.GetValue("Left");
                        regkey.Close();
                    }
                }
            }
            else if (ParentControl is WinPanel)
            {
                WinPanel panel = (WinPanel)ParentControl;
                if (panel.Dock != DockStyle.Fill)
                {
                    RegistryKey regkey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                    if (regkey != null)
                    {
                        panel.Height = (int)regkey.GetValue("Height");
                        panel.Width = (int)regkey.GetValue("Width");
                        panel.Top = (int)regkey.GetValue("Top");
                        panel.Left = (int)regkey.GetValue("Left");
                        regkey.Close();
                    }
                }
            }
            // Children are visited with the same ParentKey, so nested forms, grids and panels
            // share one flat namespace, and two descendants of the same kind and name read the
            // same subkey. DateTimePickerWF children and everything inside them are skipped.
            foreach (Control thisctrl in ParentControl.Controls)
            {
                if (!(thisctrl is DateTimePickerWF))
                    LoadControls(thisctrl, ParentKey);
            }
        }

        /// <summary>
        /// Detail-grid counterpart of the grid branch: the Col_&lt;FieldName&gt; subkeys sit
        /// directly in ParentKey and use the same sort codes and width.
        /// </summary>
        private static void LoadControls(DetailGrid detailgrid, RegistryKey ParentKey)
        {
            foreach (Xceed.Grid.Column column in detailgrid.Columns)
            {
                RegistryKey colkey = ParentKey.OpenSubKey("Col_" + column.FieldName);
                if (colkey != null)
                {
                    switch ((int)colkey.GetValue("Sort"))
                    {
                        case 1:
                            column.SortDirection = Xceed.Grid.SortDirection.Ascending;
                            break;
                        case 2:
                            column.SortDirection = Xceed.Grid.SortDirection.Descending;
                            break;
                        default:
                            column.SortDirection = Xceed.Grid.SortDirection.None;
                            break;
                    }
                    column.Width = (int)colkey.GetValue("Width");
                    colkey.Close();
                }
            }
        }

        /// <summary>
        /// Writes the layout of control and its descendants under Layout\&lt;assembly file
        /// name&gt;\&lt;control.Name&gt;, creating both keys as needed. It returns nothing and
        /// swallows every exception, so a failed save is silent.
        /// </summary>
        public static void SaveControlSize(Assembly assembly, Control control)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                FileInfo fminf = new FileInfo(assembly.Location);
                string filename = fminf.Name;
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + filename, true);
                if (regkeyInterface == null)
                {
                    // If the Layout key does not exist this is null and the next call throws, so
                    // nothing is saved; CheckLayoutKeyExists creates that key.
                    RegistryKey layoutkey = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout", true);
                    layoutkey.CreateSubKey(filename);
                    layoutkey.Close();
                    // Reopened by full path with write access; if it still cannot be opened, the
                    // save ends without error.
                    regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + filename, true);
                    if (regkeyInterface == null)
                        return;
                }

                regkeyLayout = regkeyInterface.OpenSubKey(control.Name, true);
                if (regkeyLayout == null)
                {
                    // Same create-then-reopen-writable step, this time for the control's own key.
                    regkeyInterface.CreateSubKey(control.Name);
                    regkeyLayout = regkeyInterface.OpenSubKey(control.Name, true);
                    if (regkeyLayout == null)
                        return;
                }

                // Values stored for controls that no longer exist are left in place; only the
                // controls visited are overwritten.
                SaveControls(control, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
        }

        /// <summary>
        /// ComponentName variant of SaveControlSize; pair it with LoadControlSizeEx using the same
        /// name.
        /// </summary>
        public static void SaveControlSizeEx(string ComponentName, Control control)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + ComponentName, true);
                if (regkeyInterface == null)
                {
                    RegistryKey layoutkey = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout", true);
                    layoutkey.CreateSubKey(ComponentName);
                    layoutkey.Close();
                    regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + ComponentName, true);
                    if (regkeyInterface == null)
                        return;
                }

                regkeyLayout = regkeyInterface.OpenSubKey(control.Name, true);
                if (regkeyLayout == null)
                {
                    regkeyInterface.CreateSubKey(control.Name);
                    regkeyLayout = regkeyInterface.OpenSubKey(control.Name, true);
                    if (regkeyLayout == null)
                        return;
                }

                SaveControls(control, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
        }

        /// <summary>
        /// Saves detailgrid's columns under Layout\&lt;assembly file
        /// name&gt;\&lt;gridctrl.Name&gt;_DetailGrid; gridctrl supplies only the key name.
        /// </summary>
        public static void SaveControlSize(Assembly assembly, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                FileInfo fminf = new FileInfo(assembly.Location);
                string filename = fminf.Name;
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + filename, true);
                if (regkeyInterface == null)
                {
                    RegistryKey layoutkey = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout", true);
                    layoutkey.CreateSubKey(filename);
                    layoutkey.Close();
                    regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + filename, true);
                    if (regkeyInterface == null)
                        return;
                }

                regkeyLayout = regkeyInterface.OpenSubKey(gridctrl.Name + "_DetailGrid", true);
                if (regkeyLayout == null)
                {
                    regkeyInterface.CreateSubKey(gridctrl.Name + "_DetailGrid");
                    regkeyLayout = regkeyInterface.OpenSubKey(gridctrl.Name + "_DetailGrid", true);
                    if (regkeyLayout == null)
                        return;
                }

                SaveControls(detailgrid, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
        }

        /// <summary>
        /// ComponentName variant of the detail-grid save.
        /// </summary>
        public static void SaveControlSizeEx(string ComponentName, GridControl gridctrl, DetailGrid detailgrid)
        {
            RegistryKey regkeyHKLM = null;
            RegistryKey regkeyInterface = null;
            RegistryKey regkeyLayout = null;

            try
            {
                regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
                regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + ComponentName, true);
                if (regkeyInterface == null)
                {
                    RegistryKey layoutkey = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout", true);
                    layoutkey.CreateSubKey(ComponentName);
                    layoutkey.Close();
                    regkeyInterface = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Layout\\" + ComponentName, true);
                    if (regkeyInterface == null)
                        return;
                }

                regkeyLayout = regkeyInterface.OpenSubKey(gridctrl.Name + "_DetailGrid", true);
                if (regkeyLayout == null)
                {
                    regkeyInterface.CreateSubKey(gridctrl.Name + "_DetailGrid");
                    regkeyLayout = regkeyInterface.OpenSubKey(gridctrl.Name + "_DetailGrid", true);
                    if (regkeyLayout == null)
                        return;
                }

                SaveControls(detailgrid, regkeyLayout);
            }
            catch
            {
            }
            finally
            {
                if (regkeyLayout != null)
                    regkeyLayout.Close();
                if (regkeyInterface != null)
                    regkeyInterface.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
        }

        /// <summary>
        /// Mirror of LoadControls: for each control of a known type it opens or creates the
        /// prefixed subkey, writes the values that LoadControls reads, then recurses with the same
        /// ParentKey. If a subkey can neither be opened nor created, the call returns at once,
        /// skipping that control's remaining columns and its children, while the parent's loop goes
        /// on with the siblings.
        /// </summary>
        private static void SaveControls(Control ParentControl, RegistryKey ParentKey)
        {
            if (ParentControl is Form)
            {
                Form f = (Form)ParentControl;
                RegistryKey regkey = ParentKey.OpenSubKey("Form_" + ParentControl.Name, true);
                if (regkey == null)
                {
                    RegistryKey akey = ParentKey.CreateSubKey("Form_" + ParentControl.Name);
                    akey.Close();
                    regkey = ParentKey.OpenSubKey("Form_" + ParentControl.Name, true);
                    if (regkey == null)
                        return;
                }

                // Bounds are written even when the form is maximized. In that case they hold the
                // maximized bounds, which are not applied on load because WindowState 1 takes
                // priority.
                // A minimized form writes its restore bounds.
                bool bMin = f.WindowState == FormWindowState.Minimized;
                regkey.SetValue("Height", bMin ? f.RestoreBounds.Height : f.Height);
                regkey.SetValue("Width", bMin ? f.RestoreBounds.Width : f.Width);
                regkey.SetValue("Top", bMin ? f.RestoreBounds.Top : f.Top);
                regkey.SetValue("Left", bMin ? f.RestoreBounds.Left : f.Left);

                // Only Maximized maps to 1; Normal and Minimized both store 0, so a form closed
                // while minimized reopens in the normal state at its restore bounds.
                FormWindowState winstate = f.WindowState;
                if (winstate == FormWindowState.Maximized)
                    regkey.SetValue("WindowState", 1);
                else
                    regkey.SetValue("WindowState", 0);
                regkey.Close();
            }
            else if (ParentControl is GridControl)
            {
                GridControl thisgrid = (GridControl)ParentControl;
                RegistryKey regkey = ParentKey.OpenSubKey("Grid_" + ParentControl.Name, true);
                if (regkey == null)
                {
                    RegistryKey akey = ParentKey.CreateSubKey("Grid_" + ParentControl.Name);
                    akey.Close();
                    regkey = ParentKey.OpenSubKey("Grid_" + ParentControl.Name, true);
                    if (regkey == null)
                        return;
                }

                foreach (Xceed.Grid.Column column in thisgrid.Columns)
                {
                    RegistryKey colkey = regkey.OpenSubKey("Col_" + column.FieldName, true);
                    if (colkey == null)
                    {
                        RegistryKey akey = regkey.CreateSubKey("Col_" + column.FieldName);
                        akey.Close();
                        colkey = regkey.OpenSubKey("Col_" + column.FieldName, true);
                        if (colkey == null)
                            return;
                    }

                    // Inverse of the load mapping: ascending stores 1, descending stores 2, and
                    // anything else stores 0.
                    switch (column.SortDirection)
                    {
                        case Xceed.Grid.SortDirection.Ascending:
                            colkey.SetValue("Sort", 1);
                            break;
                        case Xceed.Grid.SortDirection.Descending:
                            colkey.SetValue("Sort", 2);
                            break;
                        default:
                            colkey.SetValue("Sort", 0);
                            break;
                    }
                    // column.Width is an int, so SetValue stores a DWORD that the (int) cast on
                    // load accepts; the same holds for every bounds value written here.
                    colkey.SetValue("Width", column.Width);
                    colkey.Close();
                }
                regkey.Close();
            }
            else if (ParentControl is Panel)
            {
                // Hidden panels are not saved and keep their earlier values. LoadControls has no
                // matching visibility check, so it applies those values whether or not the panel
                // is shown.
                if (ParentControl.Visible)
                {
                    Panel panel = (Panel)ParentControl;
                    if (panel.Dock != DockStyle.Fill)
                    {
                        RegistryKey regkey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                        if (regkey == null)
                        {
                            RegistryKey akey = ParentKey.CreateSubKey("Panel_" + ParentControl.Name);
                            akey.Close();
                            regkey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                            if (regkey == null)
                                return;
                        }

                        regkey.SetValue("Height", panel.Height);
                        regkey.SetValue("Width", panel.Width);
                        regkey.SetValue("Top", panel.Top);
                        regkey.SetValue("Left", panel.Left);
                        regkey.Close();
                    }
                }
            }
            else if (ParentControl is WinPanel)
            {
                // Same visibility and docking rules as the Panel branch, applied to WinPanel under
                // the same Panel_ prefix.
                if (ParentControl.Visible)
                {
                    WinPanel panel = (WinPanel)ParentControl;
                    if (panel.Dock != DockStyle.Fill)
                    {
                        RegistryKey regkey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                        if (regkey == null)
                        {
                            RegistryKey akey = ParentKey.CreateSubKey("Panel_" + ParentControl.Name);
                            akey.Close();
                            regkey = ParentKey.OpenSubKey("Panel_" + ParentControl.Name, true);
                            if (regkey == null)
                                return;
                        }

                        regkey.SetValue("Height", panel.Height);
                        regkey.SetValue("Width", panel.Width);
                        regkey.SetValue("Top", panel.Top);
                        regkey.SetValue("Left", panel.Left);
                        regkey.Close();
                    }
                }
            }
            // Same child walk as LoadControls, including the DateTimePickerWF skip, so the keys
            // written here are the ones read back.
            foreach (Control thisctrl in ParentControl.Controls)
            {
                if (!(thisctrl is DateTimePickerWF))
                    SaveControls(thisctrl, ParentKey);
            }
        }

        /// <summary>
        /// Writes Col_&lt;FieldName&gt; subkeys straight into the detail-grid key; a column key
        /// that cannot be created stops the loop and leaves later columns unsaved.
        /// </summary>
        private static void SaveControls(DetailGrid detailgrid, RegistryKey ParentKey)
        {
            foreach (Xceed.Grid.Column column in detailgrid.Columns)
            {
                RegistryKey colkey = ParentKey.OpenSubKey("Col_" + column.FieldName, true);
                if (colkey == null)
                {
                    RegistryKey akey = ParentKey.CreateSubKey("Col_" + column.FieldName);
                    akey.Close();
                    colkey = ParentKey.OpenSubKey("Col_" + column.FieldName, true);
                    if (colkey == null)
                        return;
                }

                switch (column.SortDirection)
                {
                    case Xceed.Grid.SortDirection.Ascending:
                        colkey.SetValue("Sort", 1);
                        break;
                    case Xceed.Grid.SortDirection.Descending:
                        colkey.SetValue("Sort", 2);
                        break;
                    default:
                        colkey.SetValue("Sort", 0);
                        break;
                }
                colkey.SetValue("Width", column.Width);
                colkey.Close();
            }
        }

        /// <summary>
        /// Returns true only when the Wizards key holds the string value
        /// skipwelcome_&lt;WizardName&gt; equal to "1". A missing key or value, or a non-string
        /// value, leads to an exception that the catch turns into false.
        /// </summary>
        public static bool SkipWelcomStepInWizard(string WizardName)
        {
            RegistryKey regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
            RegistryKey regkeySettings = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Wizards");

            try
            {
                // The as-cast yields null for a missing or non-string value, and the Equals call
                // on null then throws.
                string skipval = regkeySettings.GetValue("skipwelcome_" + WizardName) as string;
                if (skipval.Equals("1"))
                    return true;
            }
            catch
            {
            }
            finally
            {
                if (regkeySettings != null)
                    regkeySettings.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
            return false;
        }

        public static void SetSkipWelcomStepInWizard(string WizardName)
        {
            RegistryKey regkeyHKLM = Microsoft.Win32.Registry.LocalMachine;
            // CreateSubKey makes sure the Wizards key exists and also opens an existing one. It
            // and the reopen below run outside the try, so an exception here reaches the caller.
            RegistryKey regkeySettings = regkeyHKLM.CreateSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Wizards");
            regkeySettings.Close();
            // Reopened with write access so that SetValue can write.
            regkeySettings = regkeyHKLM.OpenSubKey("Software\\QuariTo\\AlbeNix\\Signatures\\2\\Wizards", true);
            try
            {
                // Written as a string so that the as-string cast and Equals("1") in
                // SkipWelcomStepInWizard match it.
                regkeySettings.SetValue("skipwelcome_" + WizardName, "1");
            }
            catch
            {
            }
            finally
            {
                if (regkeySettings != null)
                    regkeySettings.Close();
                if (regkeyHKLM != null)
                    regkeyHKLM.Close();
            }
        }
    }
}
