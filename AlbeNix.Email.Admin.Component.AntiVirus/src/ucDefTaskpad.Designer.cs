using System;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    partial class ucDefTaskpad
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }
    }
}
