// Stand-in for the DevExpress editors (SimpleButton, LookUpEdit, repository items), built on
// Windows Forms. It holds only the members that the library calls; DevExpress is not served by
// any registry here. See README.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        TopCenter
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button vrcButton;

        internal SimpleButtonImageOptions(Button vrpButton)
        {
            vrcButton = vrpButton;
        }

        public Image Image
        {
            get { return vrcButton.Image; }
            set { vrcButton.Image = value; }
        }

        /// <summary>
        /// Only stored here: the number picks no image, whereas in DevExpress it selects one from
        /// the button's image list.
        /// </summary>
        public int ImageIndex { get; set; }

        /// <summary>
        /// TopCenter puts the image above the button's text.
        /// </summary>
        public ImageLocation Location
        {
            // In this stub the getter always gives TopCenter and the setter ignores its value,
            // always putting the image above the text; DevExpress keeps and applies the location
            // that was set.
            get { return ImageLocation.TopCenter; }
            set
            {
                vrcButton.ImageAlign = ContentAlignment.TopCenter;
                vrcButton.TextImageRelation = TextImageRelation.ImageAboveText;
            }
        }
    }

    /// <summary>
    /// Button with an image and a tool tip.
    /// </summary>
    public class SimpleButton : Button
    {
        private static readonly System.Windows.Forms.ToolTip vrcToolTips = new System.Windows.Forms.ToolTip();
        private string vrcToolTip;

        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public SimpleButtonImageOptions ImageOptions { get; private set; }

        public string ToolTip
        {
            get { return vrcToolTip; }
            set
            {
                vrcToolTip = value;
                vrcToolTips.SetToolTip(this, value);
            }
        }
    }

    /// <summary>
    /// Drop-down list bound through its Properties: shows DisplayMember of the DataSource items,
    /// gives ValueMember as the chosen value and NullText while nothing is chosen.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            Properties = new RepositoryItemLookUpEdit(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemLookUpEdit Properties { get; private set; }

        /// <summary>
        /// DisplayMember and ValueMember reach the combo only when DataSource is set, so setting
        /// them afterwards has no effect in this stub, unlike DevExpress, which applies them
        /// whenever they change.
        /// </summary>
        internal void Bind()
        {
            DisplayMember = Properties.DisplayMember;
            ValueMember = Properties.ValueMember;
            DataSource = Properties.DataSource;
            SelectedIndex = -1;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            string vrnText = e.Index < 0 ? Properties.NullText : GetItemText(Items[e.Index]);
            Color vrnColor = e.Index < 0 ? SystemColors.GrayText : e.ForeColor;
            TextRenderer.DrawText(e.Graphics, vrnText, e.Font, e.Bounds, vrnColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines vrpKind)
        {
            Kind = vrpKind;
        }

        public ButtonPredefines Kind { get; private set; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string vrpFieldName, string vrpCaption)
        {
            FieldName = vrpFieldName;
            Caption = vrpCaption;
        }

        public string FieldName { get; private set; }
        public string Caption { get; private set; }
    }

    /// <summary>
    /// Collection of the designer's items (columns, buttons, views, repository items).
    /// </summary>
    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(T[] vrpItems)
        {
            foreach (T vrnItem in vrpItems)
            {
                Add(vrnItem);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemColorEdit : RepositoryItem
    {
        public RepositoryItemColorEdit()
        {
            Buttons = new ItemCollection<EditorButton>();
        }

        public ItemCollection<EditorButton> Buttons { get; private set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        private readonly LookUpEdit vrcOwner;
        private object vrcDataSource;

        internal RepositoryItemLookUpEdit(LookUpEdit vrpOwner)
        {
            vrcOwner = vrpOwner;
            Columns = new ItemCollection<LookUpColumnInfo>();
        }

        public object DataSource
        {
            get { return vrcDataSource; }
            set
            {
                vrcDataSource = value;
                vrcOwner.Bind();
            }
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }
        /// <summary>
        /// The columns are kept but never shown, whereas the DevExpress drop-down lists these
        /// columns.
        /// </summary>
        public ItemCollection<LookUpColumnInfo> Columns { get; private set; }
    }
}
