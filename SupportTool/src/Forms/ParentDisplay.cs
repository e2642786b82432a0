/*
 * Base form with a light yellow background that holds a selected-system string through
 * SelectSystem, a plain get and set with no checks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SupportTool.Commons;

namespace SupportTool.Forms
{
    //mdi parent
    public class ParentDisplay : DravoDex.WinForms.Controls.FormBase
    {
        //プロパティからアクセス可能
        private String g_SelectSystem;
        public String SelectSystem
        {
            get
            {
                return g_SelectSystem;
            }
            set
            {
                g_SelectSystem = value;
            }
        }

        public ParentDisplay()
        {
            this.BackColor = Color.LightYellow;
        }

    }

}
