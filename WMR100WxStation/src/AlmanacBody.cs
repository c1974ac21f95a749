/*
 * Planets selectable as almanac bodies, numbered from zero in declared order.
 */
namespace WMR100WxStation {
	public enum AlmanacBody {
		Mercury, Venus, Mars, Jupiter, Saturn,
		Neptune, Uranus, Pluto,
	}

}
