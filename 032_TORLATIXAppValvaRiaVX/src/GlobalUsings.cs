// The program's files name the shared modules Super.
global using Super = TORLATIX.App.ValvaRia.SHARED.Shared;
