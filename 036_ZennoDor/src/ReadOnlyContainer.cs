/*
 * Container node whose ReadOnly flag is always true.
 */
using ServerProtocol.Universal;

class ReadOnlyContainer : ContainerObject
{
    public override bool ReadOnly => true;

    public ReadOnlyContainer(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
