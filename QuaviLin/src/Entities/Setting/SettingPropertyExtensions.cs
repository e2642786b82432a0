namespace QuaviLin.Entities.Setting
{
    /// <summary>
    /// 設定エンティティの表示用テキスト
    /// </summary>
    public static class SettingPropertyExtensions
    {
        /// <summary>棟番号と棟名称（例: "01 East"）</summary>
        public static string FullText(this M_TOU tou) => $"{tou.TOU_NO_CD} {tou.TOU_NM}".Trim();

        /// <summary>LCA番号と端末名称</summary>
        public static string FullText(this M_LCA lca, M_TERM term) => $"{lca.LCA_NO} {term?.TERM_NM}".Trim();
    }
}
