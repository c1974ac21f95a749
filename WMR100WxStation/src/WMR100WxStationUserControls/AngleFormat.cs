/*
 * Angle format and kind enums; they are separate types from the identically named enums in
 * WMR100WxStation.
 */
namespace WMR100WxStationUserControls {
    public enum AngleFormat { DDdddd, DDMMSS, DDMMmm }
    public enum AngleKind { Latitude, Longitude }

}
