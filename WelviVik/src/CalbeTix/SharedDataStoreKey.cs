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

        // The parts read and write the same values under other names; these members share the
        // value of the member above that they stand for, so every name reaches one entry.
        SELECTED_PRODUCTION_LINE = SelectedProductionLine,
        ProductionLine = SelectedProductionLine,
        PROTUCTION_LINE_FIELD = SelectedProductionLine,
        CurrentPrinter = SelectedProductionLine,
        SELECTED_DEVICE = SelectedDevice,
        Device = SelectedDevice,
        DEVICE_FIELD = SelectedDevice,
        PLUGIN_TO_FETCH = DeviceProfile,
        DEVICE_PROFILE = DeviceProfile,
        Profile = DeviceProfile,
        CurrentPrintTemplate = DeviceProfile,
        SELECTED_GROUP = SelectedGroupName,
        PintenHome = SelectedGroupName,
        LabelWorksInstallFolder = SelectedGroupName,
        SELECTED_DEVICE_POSITION = SelectedDevicePosition,
        PRODUCTION_LINE_PROFILES_CACHE = ProfileCache,
        ApiProfile = ProfileCache,
        ProductionLineProfileCache = ProfileCache,
    }
}
