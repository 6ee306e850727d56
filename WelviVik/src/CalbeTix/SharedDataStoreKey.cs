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

        // Some parts read and write the same values under these other names; each shares the
        // value of the member above that it stands for, so every name reaches one entry.
        SELECTED_PRODUCTION_LINE = SelectedProductionLine,
        ProductionLine = SelectedProductionLine,
        SELECTED_DEVICE = SelectedDevice,
        Device = SelectedDevice,
        DEVICE_FIELD = SelectedDevice,
        DEVICE_PROFILE = DeviceProfile,
        Profile = DeviceProfile,
        SELECTED_GROUP = SelectedGroupName,
        SELECTED_DEVICE_POSITION = SelectedDevicePosition,
        PRODUCTION_LINE_PROFILES_CACHE = ProfileCache,
        ProductionLineProfileCache = ProfileCache,
    }
}
