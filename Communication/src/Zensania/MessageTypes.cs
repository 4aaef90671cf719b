namespace Communication.Zensania
{
    /// <summary>
    /// The message type byte of the frame.
    /// </summary>
    public enum ZensaniaMessageType : byte
    {
        BootLoaderAck = 1,
        CodeBlock,
        CodeBlockAck,
        FirmwareRequest,
        FirmwareResponse,
        Json,
        JsonResponse,
        PanelConfigurationRequest,
        PanelConfigurationResponse,
        PanelMessage,
        PingRequest,
        PingResponse,
        ReadVolumeRequest,
        ReadVolumeResponse,
        ResetUnitRequest,
        SetDelayRequest,
        SetDelayResponse,
        StartBootLoader,
        StoreSettingsRequest,
        StoreSettingsResponse,
    }

    /// <summary>
    /// The "cmd" of a JSON message; ToCmdString gives its wire name.
    /// </summary>
    public enum JsonCommandType
    {
        DspBalance,
        DspCompressor,
        DspDelay,
        DspDumpData,
        DspDynamicBass,
        DspEq,
        DspEqParametric,
        DspEqParams,
        DspEqParamsParametric,
        DspFilterBlock1,
        DspFilterBlock2,
        DspFilterParamsBlock1,
        DspFilterParamsBlock2,
        DspMux,
        DspReset,
        DspStore,
        DspVolume,
        HardwareStatus,
        SetupUnit,
    }

    /// <summary>
    /// The sub-type byte that leads each panel payload.
    /// </summary>
    public enum PanelMessageType : byte
    {
        ReadPanelRequest = 1,
        ReadPanelResponse,
        UpdatePanelRequest,
        UpdatePanelResponse,
    }

    /// <summary>
    /// Panel button kinds; 0 to 4 are the button bytes themselves, see PanelHelper.
    /// </summary>
    public enum PanelButtonType : byte
    {
        Disabled = 0,
        VolumeUp = 1,
        VolumeDown = 2,
        Mute = 3,
        Source = 4,
        Function = 5,
    }
}
