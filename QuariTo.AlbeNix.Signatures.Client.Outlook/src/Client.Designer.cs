namespace QuariTo.AlbeNix.Signatures.Client.Outlook {
    partial class Client {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.ServiceName = "AlbeNix.Signatures.Client.Outlook";
        }
    }
}
