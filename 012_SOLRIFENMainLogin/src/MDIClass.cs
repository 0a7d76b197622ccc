/*
 * Keeps two forms named frm_Main and frm_FileLink dragging together and snapping edge to edge,
 * with static fields as the shared record of their cached bounds, drag offsets and snap flags.
 * frmMove drags the grabbed form, and frmMdiMove drags a follower by the offset that frmDistance
 * recorded beforehand. After a move, frmPlace caches the form's bounds by name and runs
 * frmMagnetism. frmMagnetism tests the form against the other form's cached rectangle through
 * frmMagnetismCount, pulls it flush against any edge within frm_Space pixels and stores whether it
 * snapped. frm_Size grows a form to a requested size.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// All fields are static, so every instance shares one set of bounds and offsets; forms are
    /// told apart only by their Name strings.
    /// </summary>
    class MDIClass
    {
  
        /// <summary>
        /// 截取桌面位置
        /// </summary>
        public static Point CPoint;


        /// <summary>
        /// 父窗体桌面位置
        /// </summary>
        public static Point frmPoint;

         
        #region 子窗体关闭不影响父窗体

        /// <summary>
        /// 子窗体是否关闭
        /// </summary>
        public static bool frm_FileLink_Show = false;

        /// <summary>
        /// 父窗体是否关闭
        /// </summary>
        public static bool frm_Main_Show    = false;
     
        #endregion
    
        #region 子窗体吸附
     
        /// <summary>
        /// 子窗体,文件面板TOP
        /// </summary>            
        public static int frm_FileLink_top    = 0;

        /// <summary>
        /// 子窗体,文件面板LEFT
        /// </summary>
        public static int frm_FileLink_left    = 0;

        /// <summary>
        /// 子窗体,文件面板宽
        /// </summary>
        public static int frm_FileLink_width   = 0;

        /// <summary>
        /// 子窗体,文件面板高
        /// </summary>
        public static int frm_FileLink_height  = 0;

        /// <summary>
        /// 是否吸附
        /// </summary>
        public static bool frm_FileLink_AdhereTo = false;

        /// <summary>
        /// 父窗体,主面板TOP
        /// </summary>            
        public static int frm_Main_top      = 0;
        /// <summary>
        /// 父窗体,主面板LEFT
        /// </summary>
        public static int frm_Main_left     = 0;
        /// <summary>
        /// 父窗体,主面板宽
        /// </summary>
        public static int frm_Main_width    = 0;
        /// <summary>
        /// 父窗体,主面板高
        /// </summary>
        public static int frm_Main_height   = 0;
        /// <summary>
        /// 是否吸附
        /// </summary>
        public static bool frm_Main_AdhereTo = false;

        /// <summary>
        /// 窗体吸附大小
        /// </summary>
        public static int frm_Space = 10;

        /// <summary>
        /// 记录子窗体原来位置
        /// </summary>
        public static int frm_Space_top = 0;

        /// <summary>
        /// 记录子窗体原来位置
        /// </summary>
        public static int frm_Space_left = 0;
        #endregion

      

        #region 窗体吸附

        /// <summary>
        /// 是否吸附
        /// </summary>
        public void frmLink()
        {
            bool Push_Big = false;

            if (frm_Main_top - frm_FileLink_top == 0)
                Push_Big = true;

            if (frm_Main_left - frm_FileLink_left == 0)
                Push_Big = true;

            if (frm_Main_left - frm_FileLink_left - frm_FileLink_width == 0)
                Push_Big = true;

            if (frm_Main_left - frm_FileLink_left + frm_FileLink_width == 0)
                Push_Big = true;

            if (frm_Main_top - frm_FileLink_top - frm_FileLink_height == 0)
                Push_Big = true;

            if (frm_Main_top - frm_FileLink_top + frm_FileLink_height == 0)
                Push_Big = true;
        }


        /// <summary>
        /// 窗体移动
        /// </summary>
        /// <param name="Frm">当前窗体</param>
        /// <param name="e">鼠标</param>
        public void frmMove(Form Frm, MouseEventArgs e)
        {
            //判断是否按鼠标左键
            if (e.Button == MouseButtons.Left)
            {
                //当前位置
                Point CTemp = System.Windows.Forms.Control.MousePosition;

                //移动设置
                CTemp.Offset(CPoint.X, CPoint.Y);

                //应用
                Frm.DesktopLocation = CTemp;
            }
        }

        
        /// <summary>
        /// 记录关联窗体原来位置
        /// </summary>
        /// <param name="Frm"></param>
        /// <param name="Follow"></param>
        public void frmDistance(Form Frm, Form Follow)
        { 
            // For any other follower the previous offsets stay in place.
            if(Follow.Name=="frm_FileLink")
            {
                // Offset is follower minus leader: a leader at (100,50) and a follower at (400,50)
                // give frm_Space_left 300 and frm_Space_top 0.
                frm_Space_top  = Follow.Top  - Frm.Top;
                frm_Space_left = Follow.Left - Frm.Left;
            }

        }

        /// <summary>
        /// 关联窗体移动
        /// </summary>
        /// <param name="Frm">当前窗体</param>
        /// <param name="e">鼠标</param>
        /// <param name="Follow">跟随窗体</param>
        public void frmMdiMove(Form Frm, MouseEventArgs e, Form Follow)
        {
            //判断是否按鼠标左键
            if (e.Button == MouseButtons.Left)
            {
                // For a follower not named frm_FileLink these stay zero, which puts its top-left
                // corner at the cursor.
                int Top  = 0;
                int Left = 0;

                //当前位置
                Point CTemp = System.Windows.Forms.Control.MousePosition;

                //如果跟随窗体是文件面板则计算偏移
                if (Follow.Name == "frm_FileLink")
                {
                    // The follower lands at cursor plus offset minus frmPoint: frmPoint (30,10),
                    // cursor (500,300) and frm_Space_left 300 give X 770. That is 300 right of a
                    // leader at 470 only when frmPoint holds the cursor's spot inside the leader,
                    // the negation of the CPoint that frmMove adds.
                    Top  = frm_Space_top  - frmPoint.Y;
                    Left = frm_Space_left - frmPoint.X;
                }

                //移动设置
                CTemp.Offset(Left , Top);

                //应用
                Follow.DesktopLocation = CTemp;
            }
        }
        #endregion

        #region 窗体吸附

        /// <summary>
        /// 窗体吸附
        /// </summary>
        /// <param name="Frm">当前窗体</param>
        public void frmInitilize(Form Frm)
        {
            // Bounds are cached by Name so the other form can later be tested against this
            // rectangle; forms with other names are not cached.
            switch (Frm.Name)
            {
                case "frm_Main":
                    frm_Main_top = Frm.Top;
                    frm_Main_left = Frm.Left;
                    frm_Main_width = Frm.Width;
                    frm_Main_height = Frm.Height;
                    break;

                case "frm_FileLink":
                    frm_FileLink_top = Frm.Top;
                    frm_FileLink_left = Frm.Left;
                    frm_FileLink_width = Frm.Width;
                    frm_FileLink_height = Frm.Height;
                    break;
            }
        }

        /// <summary>
        /// 窗体吸附
        /// </summary>
        /// <param name="Frm">当前窗体</param>
        public void frmPlace(Form Frm)
        {
            //初始化
            frmInitilize(Frm);

            //磁性吸附
            frmMagnetism(Frm);
        }
        #endregion

        #region 窗体磁性吸附

        /// <summary>
        /// 窗体磁性吸附
        /// </summary>
        /// <param name="Frm">当前窗体</param>
        public void frmMagnetism(Form Frm)
        {
            //与父窗体吸附
            if (Frm.Name != "frm_Main")
                frmMagnetismCount(Frm, frm_Main_top, frm_Main_left, frm_Main_width, frm_Main_height, "frm_Main");

            //如果与搜索窗体吸附
            if (Frm.Name != "frm_FileLink")
            {
                // A form with neither name is tested against both, main first, so the frm_FileLink
                // pass has the last word on any coordinate both move; the next frmInitilize
                // re-caches Frm at its snapped place.
                frmMagnetismCount(Frm, frm_FileLink_top, frm_FileLink_left, frm_FileLink_width, frm_FileLink_height, "frm_FileLink");
            }

            //初始化窗体的信息
            frmInitilize(Frm);
        }

        /// <summary>
        /// 窗体磁性吸附计算
        /// </summary>
        /// <param name="Frm">当前窗体</param>
        /// <param name="top">吸附窗体的TOP</param>    
        /// <param name="left">吸附窗体的LEFT</param>
        /// <param name="width">吸附窗体的宽</param>
        /// <param name="height">吸附窗体的高</param>
        /// <param name="Mforms">吸附窗体</param>
        public void frmMagnetismCount(Form Frm, int top,int left , int width , int height , string Mforms)
        {
            //是否触发吸附
            bool Push_Body = false;

            // FormName becomes frm_Main when either form is the main one; FormName_2 takes the
            // other name, with the target's name overriding Frm's.
            string FormName    = ""; 
            string FormName_2  = ""; 

            #region 触发如下事件

            //判断有三个条件，1是高，2是left，3是top

            //1高:如果待吸附窗体的高大于此窗体的顶部并小于底部
            //2left:待吸附窗体的左边小于此窗体的宽并大于X轴
            //3top:待吸附窗体的顶大于此窗体的顶部并小于底部
            //1大于窗体的高大于底部
            //2大于窗体的高小于顶部

            //待吸附窗体的底部

            if ((Frm.Top + Frm.Height - top <= frm_Space) && (Frm.Top + Frm.Height - top >= (-frm_Space)))
            {

                // Entered when Frm's bottom is within frm_Space of the target's top; this asks
                // whether Frm's left or right edge lies inside the target's horizontal span.
                if (((Frm.Left >= (left)) && (Frm.Left <= (left + width))) || ((Frm.Left + Frm.Width >= left) && (Frm.Left + Frm.Width <= (left + width))))
                {
                    // Flush above: target top 200 and Frm height 150 give Frm.Top 50, whether its
                    // bottom was at 195 or 205.
                    Frm.Top = top - Frm.Height;

                    // Left edges this close are aligned too, so the snap happens on both axes.
                    if ((Frm.Left - left <= frm_Space) && (Frm.Left - left >= (-frm_Space)))
                        Frm.Left = left;

                    Push_Body = true;
                }

                // Catches a Frm wider than the target, whose edges both lie outside the span and
                // so miss the test above.
                if (Frm.Left <= (left)  && Frm.Left + Frm.Width >= (left + width))
                {
                    Frm.Top = top - Frm.Height;

                    if ((Frm.Left - left <= frm_Space) && (Frm.Left - left >= (-frm_Space)))
                        Frm.Left = left;

                    Push_Body = true;
                }
            }

            //待吸附窗体的顶部
            if ((Frm.Top - (top + height) <= frm_Space) && (Frm.Top - (top + height) >= (-frm_Space)))
            {
                // Frm's top within frm_Space of the target's bottom puts it flush below; the
                // bounds read here already include any snap made above.
                if (((Frm.Left >= (left)) && (Frm.Left <= (left + width))) || ((Frm.Left + Frm.Width >= left) && (Frm.Left + Frm.Width <= (left + width))))
                {
                    Frm.Top = top + height;

                    if ((Frm.Left - left <= frm_Space) && (Frm.Left - left >= (-frm_Space)))
                        Frm.Left = left;

                    Push_Body = true;
                }

                // Same wider-than-target case as for the bottom edge.
                if (Frm.Left <= (left) && Frm.Left + Frm.Width >= (left + width)  )
                {
                    Frm.Top = top + height;

                    if ((Frm.Left - left <= frm_Space) && (Frm.Left - left >= (-frm_Space)))
                        Frm.Left = left;

                    Push_Body = true;
                }
            }

            //待吸附窗体的左边
            if ((Frm.Left + Frm.Width - left <= frm_Space) && (Frm.Left + Frm.Width - left >= (-frm_Space)))
            {

                // Uses Top < top + height, so a Frm whose top sits exactly at the target's bottom
                // is not counted, unlike the <= in the right-side test.
                if (((Frm.Top >= (top)) && (Frm.Top < (top + height))) || ((Frm.Top + Frm.Height >= top) && (Frm.Top + Frm.Height <= (top + height))))
                {
                    // Flush left: target left 500 and Frm width 300 give Frm.Left 200.
                    Frm.Left = left - Frm.Width;

                    if ((Frm.Top - top <= frm_Space) && (Frm.Top - top >= (-frm_Space)))
                        Frm.Top = top;

                    Push_Body = true;
                }

                if (Frm.Top <= (top) && Frm.Top + Frm.Height >= (top + height))
                {
                    Frm.Left = left - Frm.Width;

                    if ((Frm.Top - top <= frm_Space) && (Frm.Top - top >= (-frm_Space)))
                        Frm.Top = top;

                    Push_Body = true;
                }
            }

            //待吸附窗体的右边
            if ((Frm.Left - (left + width) <= frm_Space) && (Frm.Left - (left + width) >= (-frm_Space)))
            {

                if (((Frm.Top >= (top)) && (Frm.Top <= (top + height))) || ((Frm.Top + Frm.Height >= top) && (Frm.Top + Frm.Height <= (top + height))))
                {
                    // Flush right of the target; tops within frm_Space are aligned as well.
                    Frm.Left = left + width;

                    if ((Frm.Top - top <= frm_Space) && (Frm.Top - top >= (-frm_Space)))
                        Frm.Top = top;

                    Push_Body = true;
                }

                // Catches a Frm taller than the target, whose top and bottom both fall outside its
                // span.
                if (Frm.Top <= (top) && Frm.Top + Frm.Height >= (top + height))
                {
                    Frm.Left = left + width;

                    if ((Frm.Top - top <= frm_Space) && (Frm.Top - top >= (-frm_Space)))
                        Frm.Top = top;

                    Push_Body = true;
                }
            }

            #endregion

            if (Frm.Name == "frm_Main")
                FormName = "frm_Main";
            else
                FormName_2 = Frm.Name;



            if (Mforms == "frm_Main")
                FormName = "frm_Main";
            else
                FormName_2 = Mforms;

            // When neither form is frm_Main, the result goes to frm_Main_AdhereTo; otherwise
            // frm_FileLink_AdhereTo gets it only if the other form is frm_FileLink. Push_Body
            // starts false, so a call where no band test passes clears the flag it writes.
            if (FormName == "")
            {
                frm_Main_AdhereTo = Push_Body;
            }
            else
                if (FormName_2 == "frm_FileLink")
                {
                    frm_FileLink_AdhereTo = Push_Body;
                }
        }

        //窗体大小 由搜索窗体发送数据
        public void frm_Size(Form Frm,int PWidth,int PHeight)
        {
            // Both sizes are replaced when either falls short, so an 800x300 form asked for
            // 600x400 becomes 600x400, narrower than before.
            if ((Frm.Width < PWidth) || (Frm.Height < PHeight))
            {
                Frm.Width  = PWidth;
                Frm.Height = PHeight;
            }
        }       
        #endregion

    }
}
