using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Utilities;

namespace elmeTia.Controls.BaseLookUp.View
{
    /// <summary>
    /// Klasa bazowa LookUpEdit: tworzy swój presenter, który ustawia kolumny, pola i tekst pusty,
    /// a po utworzeniu kontrolki ładuje listę.
    /// </summary>
    public abstract class Cl_BaseLookUpEdit<T> : LookUpEdit, I_BaseList<T>
    {
        private readonly ClP_BaseLookUp<T> vrcPresenter;

        protected Cl_BaseLookUpEdit()
        {
            this.vrcPresenter = this.CreatePresenter();
            this.vrcPresenter.SetProperties(this.Properties);
        }

        protected abstract ClP_BaseLookUp<T> CreatePresenter();

        List<T> I_BaseList<T>.DataSource
        {
            set { this.Properties.DataSource = value; }
        }

        /// <summary>
        /// Lista jest ładowana, gdy kontrolka jest tworzona na formularzu, czyli po ustawieniu jej
        /// właściwości w projektancie.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!this.DesignMode)
            {
                try
                {
                    this.vrcPresenter.LoadDataSource();
                }
                catch (Exception ex)
                {
                    Cl_Message.Messages.Error(ex.Message);
                }
            }
        }
    }
}
