/*
 * Defines a DataGridView column of image buttons that keeps a default image, a selected image, a
 * flag for raising on double-click and a ButtonClick event. The constructor loads both images from
 * the project's resources and clears the flag. It then sets a ButtonCell as the cell template,
 * which the grid copies for each new cell in the column. RaiseButtonClick is the way a click
 * reaches ButtonClick subscribers, and it sends the column, not the cell, as the sender.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace ButtonColumns
{
    class ButtonColumn : DataGridViewColumn   
    {
        //属性
        #region property

        /// <summary>
        /// 按钮选中时候的外观
        /// </summary>
        [Category("外观")]
        [Description("按钮选中时候的外观")]
        public System.Drawing.Image SelectedImage
        {
            get { return selectedImage; }
            set { selectedImage = value; }
        }

        /// <summary>
        /// 按钮的默认外观
        /// </summary>
        [Category("外观")]
        [Description("按钮的默认外观")]
        public System.Drawing.Image DefaultImage
        {
            get { return defaultImage; }
            set { defaultImage = value; }
        }

        /// <summary>
        /// 点击按钮时发生
        /// </summary>
        [Category("Custom")]
        [Description("点击按钮时发生")]
        public event DataGridViewCellMouseEventHandler ButtonClick;

        /// <summary>
        /// 启动双击触发事件
        /// </summary>
        [Category("Custom")]
        [Description("启动双击触发事件")]
        public bool RaiseOnDoubleClick
        {
            get { return raiseOnDoubleClick; }
            set { raiseOnDoubleClick = value; }
        }

        private bool raiseOnDoubleClick;
        #endregion

        //字段
        #region field
        private System.Drawing.Image selectedImage;   //按钮选择时候的外观
        private System.Drawing.Image defaultImage;   //按钮默认外观
        #endregion

        //方法
        #region function
        /// <summary>
        /// 构造方法
        /// </summary>
        public ButtonColumn()
            : base()
        {
            //assgin default images
            DefaultImage = IntelligentPlanning.Properties.Resources.MqIS53a3x7();
            SelectedImage = IntelligentPlanning.Properties.Resources.Qa3SZmmvYd();
            // Off by default, so double-click raising happens only when a caller sets
            // RaiseOnDoubleClick.
            raiseOnDoubleClick = false;

            //assgin a new instance of our custom cell from our new column type
            base.CellTemplate = new y8qAqFlDyT1ACPCYK5R.ButtonCell();
        }

        /// <summary>
        /// 鼠标单击外观时发生
        /// </summary>
        public void RaiseButtonClick(y8qAqFlDyT1ACPCYK5R.ButtonCell sender, DataGridViewCellMouseEventArgs args)
        {
            // With no subscribers the call does nothing. The sender parameter is not passed on, so
            // handlers must use the event arguments to find which cell was clicked.
            if (ButtonClick != null)
            {
                ButtonClick(this, args);
            }
        }
        #endregion
    }
}
