// The context DeviceDescriptor (037) holds and names in its text; in no file. Its callers use no member of it.
internal class DeviceContext
{
}
