using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using elmeTia.Controls.BaseForms.Interface;

namespace elmeTia.Controls.BaseLookUp.Presenter
{
    /// <summary>
    /// Klasa bazowa presentera dla LookUpEdit: kolumny, pole wyświetlane, pole wartości, tekst
    /// pusty i ładowanie listy.
    /// </summary>
    public abstract class ClP_BaseLookUp<T>
    {
        protected I_BaseList<T> vrcView;
        private readonly List<LookUpColumnInfo> vrcColumns = new List<LookUpColumnInfo>();

        protected ClP_BaseLookUp(I_BaseList<T> vrpView)
        {
            this.vrcView = vrpView;
        }

        protected abstract PropertyInfo DisplayMember { get; }

        protected abstract PropertyInfo ValueMember { get; }

        protected abstract string NullText { get; }

        /// <summary>
        /// Ładuje listę do widoku.
        /// </summary>
        public abstract void LoadDataSource();

        /// <summary>
        /// Dodaje kolumnę listy rozwijanej.
        /// </summary>
        protected void AddColumn(PropertyInfo vrpProperty, string vrpCaption)
        {
            vrcColumns.Add(new LookUpColumnInfo(vrpProperty.Name, vrpCaption));
        }

        /// <summary>
        /// Zwraca właściwość wskazaną wyrażeniem, np. e => e.Name.
        /// </summary>
        protected PropertyInfo GetProperty<TResult>(Expression<Func<T, TResult>> vrpExpression)
        {
            return (PropertyInfo)((MemberExpression)vrpExpression.Body).Member;
        }

        /// <summary>
        /// Ustawia w edytorze kolumny, pole wyświetlane, pole wartości i tekst pusty.
        /// </summary>
        internal void SetProperties(RepositoryItemLookUpEdit vrpProperties)
        {
            foreach (LookUpColumnInfo vrnColumn in vrcColumns)
            {
                vrpProperties.Columns.Add(vrnColumn);
            }
            vrpProperties.DisplayMember = DisplayMember.Name;
            vrpProperties.ValueMember = ValueMember.Name;
            vrpProperties.NullText = NullText;
        }
    }
}
