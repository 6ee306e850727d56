namespace CalbeTix
{
    /// <summary>
    /// No explicit values, so members are numbered by position and reordering renumbers them.
    /// </summary>
    public enum SharedDataStoreKey
    {
        SelectedProductionLine,
        SelectedHardwareType,
        SelectedDevice,
        DeviceProfile,
        SelectedGroupName,
        SelectedDevicePosition,
        ProfileCache,
        GroupOrProductionLineChangeEvent,
    }
}
