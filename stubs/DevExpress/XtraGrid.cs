// Stand-in for the DevExpress grid (GridControl, GridView, GridColumn), built on the Windows
// Forms DataGridView. It holds only the members that the library calls; DevExpress is not served
// by any registry here. See README.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Grid of the bound list. It shows the MainView's visible columns in their VisibleIndex order
    /// with their captions; moving between rows moves the current row of the bound source.
    /// </summary>
    public class GridControl : DataGridView
    {
        private BaseView vrcMainView;
        private BindingSource vrcSource;
        private bool vrcResetting;

        public GridControl()
        {
            RepositoryItems = new ItemCollection<RepositoryItem>();
            ViewCollection = new ItemCollection<BaseView>();
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
        }

        public ItemCollection<RepositoryItem> RepositoryItems { get; private set; }

        public ItemCollection<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return vrcMainView; }
            set
            {
                vrcMainView = value;
                vrcMainView.GridControl = this;
            }
        }

        /// <summary>
        /// The bound source. The rows show its list, taken anew whenever the list is reset, and
        /// the current row and the source's position follow each other. (Mono's DataGridView,
        /// bound to the source itself, moves to the old position of a list that has shrunk.)
        /// </summary>
        public new object DataSource
        {
            get { return vrcSource; }
            set
            {
                vrcSource = (BindingSource)value;
                vrcSource.ListChanged += (sender, e) =>
                {
                    if (e.ListChangedType == ListChangedType.Reset)
                    {
                        vrcResetting = true;
                        base.DataSource = vrcSource.List;
                        vrcResetting = false;
                    }
                };
                vrcSource.PositionChanged += (sender, e) => ShowPosition();
                base.DataSource = vrcSource.List;
            }
        }

        private void ShowPosition()
        {
            int vrnRow = vrcSource.Position;
            DataGridViewColumn vrnColumn = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            if (vrnRow >= 0 && vrnRow < Rows.Count && vrnColumn != null && (CurrentCell == null || CurrentCell.RowIndex != vrnRow))
            {
                CurrentCell = Rows[vrnRow].Cells[vrnColumn.Index];
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (!vrcResetting && vrcSource != null && CurrentCell != null && vrcSource.Position != CurrentCell.RowIndex)
            {
                vrcSource.Position = CurrentCell.RowIndex;
            }
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            GridView vrnView = vrcMainView as GridView;
            if (vrnView != null)
            {
                ReadOnly = !vrnView.OptionsBehavior.Editable;
                int vrnDisplayIndex = 0;
                foreach (GridColumn vrnColumn in vrnView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                {
                    DataGridViewColumn vrnGridColumn = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == vrnColumn.FieldName);
                    if (vrnGridColumn != null)
                    {
                        vrnGridColumn.HeaderText = vrnColumn.Caption;
                        vrnGridColumn.DisplayIndex = vrnDisplayIndex++;
                        vrnGridColumn.ReadOnly = ReadOnly || !vrnColumn.OptionsColumn.AllowEdit;
                        if (vrnColumn.Width > 0)
                        {
                            vrnGridColumn.Width = vrnColumn.Width;
                        }
                    }
                }
                foreach (DataGridViewColumn vrnGridColumn in Columns)
                {
                    vrnGridColumn.Visible = vrnView.Columns.Any(c => c.Visible && c.FieldName == vrnGridColumn.DataPropertyName);
                }
            }
            base.OnDataBindingComplete(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
        }

        public bool AllowEdit { get; set; }
    }

    public class GridColumn : Component
    {
        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
        }

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent plain properties here, and VisibleIndex starts
        /// at 0. In DevExpress a new column has VisibleIndex -1, and setting either property
        /// changes the other.
        /// </summary>
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// MaxWidth is only stored, and the grid here never caps a column's width with it, unlike
        /// DevExpress.
        /// </summary>
        public int MaxWidth { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        /// <summary>
        /// BeginInit and EndInit do nothing here, whereas the DevExpress view defers its setup
        /// between the two calls.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        None
    }

    public class OptionsBehavior
    {
        public OptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }
    }

    public class OptionsSelection
    {
        /// <summary>
        /// This flag defaults to false here but to true in DevExpress, and the grid here never
        /// reads it.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class OptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        /// <summary>
        /// ShowGroupPanel defaults to false here, unlike DevExpress where it is true. The grid here
        /// reads neither flag of this class, so no group panel or filter row is ever drawn.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
    }

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new ItemCollection<GridColumn>();
            OptionsBehavior = new OptionsBehavior();
            OptionsSelection = new OptionsSelection();
            OptionsView = new OptionsView();
        }

        public ItemCollection<GridColumn> Columns { get; private set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public OptionsBehavior OptionsBehavior { get; private set; }
        public OptionsSelection OptionsSelection { get; private set; }
        public OptionsView OptionsView { get; private set; }

        /// <summary>
        /// Tells what lies at a point of the grid: a row, or the empty space below the rows.
        /// </summary>
        public ViewInfo.GridHitInfo CalcHitInfo(Point vrpPoint)
        {
            DataGridView.HitTestInfo vrnHit = GridControl.HitTest(vrpPoint.X, vrpPoint.Y);
            bool vrnInRow = vrnHit.RowIndex >= 0;
            return new ViewInfo.GridHitInfo
            {
                InRow = vrnInRow,
                RowHandle = vrnInRow ? vrnHit.RowIndex : int.MinValue,
                HitTest = vrnInRow ? ViewInfo.GridHitTest.RowCell
                        : vrnHit.Type == DataGridViewHitTestType.None ? ViewInfo.GridHitTest.EmptyRow
                        : ViewInfo.GridHitTest.None
            };
        }

        /// <summary>
        /// Ends the cell edit in progress, so its value reaches the bound item.
        /// </summary>
        public void CloseEditor()
        {
            GridControl.EndEdit();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        RowCell,
        EmptyRow
    }

    public class GridHitInfo
    {
        public int RowHandle { get; set; }
        public bool InRow { get; set; }
        public GridHitTest HitTest { get; set; }
    }
}
