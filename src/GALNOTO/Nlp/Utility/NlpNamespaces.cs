// 解析部品の名前空間。
// The engine's files name these namespaces in using directives (EVNELOR/Data/Description.2.cs,
// Descriptions/IDescription.cs, Claims/ClaimCollectionEn.2.cs, GALNOTO/EVNELOR/Model/Action/Typo/*)
// but use no type from them: the English tagging they stood for is reached through OpenNLP.Tools
// (stubs/OpenNLP). Declaring them lets those directives resolve.
namespace GALNOTO.Nlp.Utility { }
namespace GALNOTO.Nlp.HMM { }
namespace GALNOTO.Nlp.HMM.Utility { }
namespace GALNOTO.Nlp.HMM.English.Morph { }
namespace GALNOTO.Nlp.English.POSTag { }
namespace EVNELOR.Action.Spliter { }
namespace EVNELOR.Action.Spliter.Model { }
namespace EVNELOR.Action.Spliter.English { }
namespace EVNELOR.Action.Spliter.STemmer { }
namespace EVNELOR.Action.SpellCheck.English { }
