// the loader state the online server view shows is 035's (035 is named by an alias: its other names would clash with 011's)
extern alias ZennoDorCore;
global using LoaderState = ZennoDorCore::ZennoDor.Modules.OnlineDeviceProvider.LoaderState;
