namespace WMR100WxStation {
}
