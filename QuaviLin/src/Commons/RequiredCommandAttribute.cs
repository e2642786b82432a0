using System;

namespace QuaviLin.Commons
{
    /// <summary> 必要な通信コマンド定義 属性 </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RequiredCommandAttribute : Attribute
    {
        /// <summary> 定義名 </summary>
        public string DefinitionName { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="definitionName"> 定義名 </param>
        public RequiredCommandAttribute(string definitionName)
        {
            DefinitionName = definitionName;
        }
    }
}
