// DRAROVEL_Object/ObjectDisposable stand in both LorlaRel.NDK and LorlaRel.RTL (same role); files outside
// those namespaces that import both take the RTL ones (files inside LorlaRel.NDK keep their own).
global using DRAROVEL_Object = LorlaRel.RTL.DRAROVEL_Object;
global using DRAROVEL_ObjectDisposable = LorlaRel.RTL.DRAROVEL_ObjectDisposable;
