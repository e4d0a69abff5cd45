// Namespaces that ball-game files only import (`using`) and take nothing from; declaring them is enough.
namespace com.bribevex.Context.Game.Ball.Responder { }
namespace com.bribevex.Context.Game.Role { }
namespace com.bribevex.Context.Game3D.controller { }
namespace com.bribevex.Context.Game3D.module { }
namespace com.bribevex.Context.Game3D.view { }
namespace com.bribevex.Common.DataMsg { }
