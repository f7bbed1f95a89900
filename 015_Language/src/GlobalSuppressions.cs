using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Design", "CA1062:驗證公用方法的引數", Justification = "<暫止>", Scope = "namespaceanddescendants", Target = "Obledex.*")]

[assembly: SuppressMessage(
    "StyleCop.CSharp.LayoutRules",
    "SA1505:OpeningCurlyBracketsMustNotBeFollowedByBlankLine",
    Justification = "<暫止>",
    Scope = "namespaceanddescendants",
    Target = "Obledex.*")]
[assembly: SuppressMessage(
    "StyleCop.CSharp.MaintainabilityRules",
    "SA1118:ParameterMustNotSpanMultipleLines",
    Justification = "<暫止>",
    Scope = "namespaceanddescendants",
    Target = "Obledex.*")]
[assembly: SuppressMessage(
    "StyleCop.CSharp.ReadabilityRules",
    "SA1127:GenericConstraintsMustBeOnOwnLine",
    Justification = "<暫止>",
    Scope = "namespaceanddescendants",
    Target = "Obledex.*")]
[assembly: SuppressMessage(
    "StyleCop.CSharp.MaintainabilityRules",
    "SA1114:ParameterListMustFollowDeclaration",
    Justification = "<暫止>",
    Scope = "namespaceanddescendants",
    Target = "Obledex.*")]
[assembly: SuppressMessage(
    "StyleCop.CSharp.MaintainabilityRules",
    "SA1132:DoNotCombineFields",
    Justification = "<暫止>",
    Scope = "namespaceanddescendants",
    Target = "Obledex.*")]
    
[assembly: SuppressMessage("Minor Code Smell", "S2326:Type parameters should be used", Justification = "<暫止>", Scope = "type", Target = "~T:Obledex.PLC.Language.Lib.OnlineLib.Classes.BaseOnlineCommand`1")]
[assembly: SuppressMessage("Major Code Smell", "S3060:\"is\" should not be used with sealed types", Justification = "<暫止>", Scope = "namespaceanddescendants", Target = "Obledex.PLC.Language.*")]
[assembly: SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "<暫止>", Scope = "namespaceanddescendants", Target = "Obledex.PLC.Language")]
[assembly: SuppressMessage("Critical Code Smell", "S115:Constant names should comply with a naming convention", Justification = "<暫止>", Scope = "namespaceanddescendants", Target = "Obledex.PLC.Language")]
[assembly: SuppressMessage("Major Code Smell", "S1168:Empty arrays and collections should be returned instead of null", Justification = "<暫止>", Scope = "namespaceanddescendants", Target = "Obledex.PLC.Language")]
[assembly: SuppressMessage("Major Code Smell", "S2325:Methods and properties that don't access instance data should be static", Justification = "<暫止>", Scope = "namespaceanddescendants", Target = "Obledex.PLC.Language")]
    
[assembly: SuppressMessage("Reliability", "CA2000:處置物件", Justification = "<暫止>")]
