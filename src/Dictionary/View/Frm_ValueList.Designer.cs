namespace elmeTia.Dictionary.Dictionary.View
{
    partial class Frm_ValueList
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucValueList = new elmeTia.Dictionary.Dictionary.View.UC_ValueList();
            this.SuspendLayout();
            // 
            // ucValueList
            // 
            this.ucValueList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucValueList.Location = new System.Drawing.Point(0, 0);
            this.ucValueList.Name = "ucValueList";
            this.ucValueList.Size = new System.Drawing.Size(600, 400);
            this.ucValueList.TabIndex = 0;
            // 
            // Frm_ValueList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.ucValueList);
            this.MinimizeBox = false;
            this.Name = "Frm_ValueList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wartości słownika";
            this.ResumeLayout(false);

        }

        #endregion

        private elmeTia.Dictionary.Dictionary.View.UC_ValueList ucValueList;
    }
}
