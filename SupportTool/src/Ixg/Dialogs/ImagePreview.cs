/*
 * Resizable dialog that shows one image taken from raw bytes, from a file, or from a thumbnail row
 * in the database. Each constructor first fills m_ImageBin and then calls InitializeScreen.
 * InitializeScreen builds the controls, sets the caption and button text, decodes the bytes, sizes
 * the form around the picture, and wires the close button. A missing file or thumbnail row is
 * logged and thrown from the constructor, so the caller never receives a form for it.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using static SupportTool.Ixg.Controls.ControlExtensions;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// プレビュー画面
    /// </summary>
    public partial class ImagePreview : SizableDialogDisplay
    {
        /// <summary>
        /// 画像のバイナリデータ
        /// </summary>
        private byte[] m_ImageBin;

        /// <summary>
        /// イメージBINをプレビューするコンストラクタ
        /// </summary>
        /// <param name="imageBin">イメージBIN</param>
        public ImagePreview(byte[] imageBin)
        {
            // The field must be set before InitializeScreen, because InitializeScreen reads it.
            m_ImageBin = imageBin;
            InitializeScreen();
        }

        /// <summary>
        /// 指定イメージファイルをプレビューするコンストラクタ
        /// </summary>
        /// <param name="imageFilePath">イメージファイルパス</param>
        public ImagePreview(string imageFilePath)
        {
            // イメージファイル_フルパスのファイルがない
            if (!File.Exists(imageFilePath))
            {
                AppCommon.Logger.Error($"ImageFilePath[{imageFilePath}]: NOT FOUND.");
                // The exception is thrown before InitializeComponent runs, so no controls are
                // created for a missing file.
                throw new FileNotFoundException();
            }

            m_ImageBin = File.ReadAllBytes(imageFilePath);
            InitializeScreen();
        }

        /// <summary>
        /// サムネイルをプレビューするコンストラクタ
        /// </summary>
        /// <param name="termId">端末ID</param>
        /// <param name="thumbnailNo">サムネイルNo</param>
        public ImagePreview(long termId, int thumbnailNo)
        {
            // The connection starts as null so the finally block has a value to pass even if
            // opening fails.
            SQLiteConnection con = null;

            try
            {
                con = SQLCommon.ROpenDataBese();

                // サムネイルエンティティ
                var thumbnailEntity = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THUMBNAIL>(con,
                    $"{nameof(M_THUMBNAIL.TERM_ID)}={termId} AND {nameof(M_THUMBNAIL.THUMBNAIL_NO)}={thumbnailNo}").FirstOrDefault();

                // エンティティがnull
                if (thumbnailEntity == null)
                {
                    AppCommon.Logger.Error($"TermId[{termId}], ThumbnailNo[{thumbnailNo}]: NOT FOUND.");
                    // A missing row stops construction here; the finally block still closes the
                    // connection.
                    throw new InvalidOperationException();
                }

                // 画像を設定
                m_ImageBin = thumbnailEntity.THUMBNAIL_BIN;
                InitializeScreen();
            }
            finally
            {
                SQLCommon.CloseDataBese(ref con);
            }
        }

        /// <summary>
        /// 画面の初期化
        /// </summary>
        private void InitializeScreen()
        {
            // The designer controls must exist before fonts, texts and image sizing touch them.
            InitializeComponent();
            InitializeFontAndLabelText();
            // The image is set after the fonts, and it uses the form and ImageBox sizes produced
            // by InitializeComponent.
            SetImageData(m_ImageBin);

            btnClose.Click += BtnClose_Click;
        }

        /// <summary>
        /// フォントとラベル文字列の初期化
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            this.FontInit();

            // プレビュー
            Text = LanguageData.DtlCommonBtnPreview;

            // 閉じる
            btnClose.Text = LanguageData.DlgCommonBtnClose;
        }

        /// <summary>
        /// "閉じる" クリック
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                // An error from Close is reported with this type's name and the handler's method
                // name.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 画像データをセット
        /// </summary>
        private void SetImageData(byte[] imageBin)
        {
            // If the bytes are not a readable image, the conversion's exception escapes the
            // constructor.
            var imgConvert = new System.Drawing.ImageConverter();
            // Bin から Image に変換
            var img = (System.Drawing.Image)imgConvert.ConvertFrom(imageBin);

            // 画像の大きさにフォームサイズを合わせる
            Height = img.Height + (Height - ImageBox.Height);
            // The form keeps the same margin around the box. If the form is 266 high and the box
            // 153, the margin is 113, so a 400-pixel-high image makes the form 513 high. Width is
            // handled the same way.
            Width = img.Width + (Width - ImageBox.Width);
            // The size just computed becomes the minimum, so the user can enlarge the window but
            // not shrink it below the image's natural size.
            MinimumSize = new System.Drawing.Size(Width, Height);

            // 画像をセット
            ImageBox.Image = img;
        }
    }
}
