using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリに関する全般的な情報は以下の属性セットを通じて制御されます。
// アセンブリに関連付けられている情報を変更するにはこれらの属性値を変更してください。
[assembly: AssemblyTitle("DravoDex")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("株式会社サンプルソフト")]
[assembly: AssemblyProduct("SampleSoft プログラム共有ライブラリ")]
[assembly: AssemblyCopyright("Copyright © 1994-2021")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: NeutralResourcesLanguage("ja-JP")]

// ComVisible を false に設定すると、その型はこのアセンブリ内で COM コンポーネントから 
// 参照不可能になります。COM からこの型にアクセスする場合は、その型の ComVisible 属性を true に設定してください。
[assembly: ComVisible(false)]

// このプロジェクトが COM に公開される場合、次の GUID が typelib の ID になります
[assembly: Guid("87c356e8-4370-42ba-822a-c200d3089710")]

// アセンブリのバージョン情報は以下の 4 つの値で構成されています:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("4.2.18.9200")]
[assembly: AssemblyFileVersion("4.2.18.9200")]
[assembly: InternalsVisibleTo("LibISMS2020" + AssemblyRef.PublicKey)]

internal static class AssemblyRef
{
    // The friend assembly LibISMS2020 is not part of this tree and its key is not known here:
    // it is named without a public key.
    internal const string PublicKey = "";
}
