/* Stand-in for the SOFA native library (SOFA-x64.dll / SOFA.dll) that DalleRo's SofaLib_x64 and
 * SofaLib_x86 import: each iau* entry forwards to its twin in Debian's ERFA (liberfa), which has
 * the same parameters; dll_check only proves the library loads. Built by DalleRo.csproj into
 * libSOFA-x64.so and libSOFA.so beside the assemblies. */
#include <erfa.h>

void dll_check(void) {}
int iauDat(int iy, int im, int id, double fd, double *deltat) { return eraDat(iy, im, id, fd, deltat); }
int iauCal2jd(int iy, int im, int id, double *djm0, double *djm) { return eraCal2jd(iy, im, id, djm0, djm); }
int iauJd2cal(double dj1, double dj2, int *iy, int *im, int *id, double *fd) { return eraJd2cal(dj1, dj2, iy, im, id, fd); }
int iauGd2gc(int n, double elong, double phi, double height, double xyz[3]) { return eraGd2gc(n, elong, phi, height, xyz); }
double iauDtdb(double d1, double d2, double ut, double elong, double u, double v) { return eraDtdb(d1, d2, ut, elong, u, v); }
double iauEra00(double d1, double d2) { return eraEra00(d1, d2); }
double iauEors(double rnpb[3][3], double s) { return eraEors(rnpb, s); }
double iauEo06a(double d1, double d2) { return eraEo06a(d1, d2); }
void iauPom00(double xp, double yp, double sp, double rpom[3][3]) { eraPom00(xp, yp, sp, rpom); }
double iauSp00(double d1, double d2) { return eraSp00(d1, d2); }
void iauXys00a(double d1, double d2, double *x, double *y, double *s) { eraXys00a(d1, d2, x, y, s); }
void iauXys06a(double d1, double d2, double *x, double *y, double *s) { eraXys06a(d1, d2, x, y, s); }
void iauBpn2xy(double rbpn[3][3], double *x, double *y) { eraBpn2xy(rbpn, x, y); }
double iauS00(double d1, double d2, double x, double y) { return eraS00(d1, d2, x, y); }
void iauC2ixys(double x, double y, double s, double rc2i[3][3]) { eraC2ixys(x, y, s, rc2i); }
void iauNut00a(double d1, double d2, double *dpsi, double *deps) { eraNut00a(d1, d2, dpsi, deps); }
void iauPn00(double d1, double d2, double dpsi, double deps, double *epsa, double rb[3][3], double rp[3][3],
	double rbp[3][3], double rn[3][3], double rbpn[3][3]) { eraPn00(d1, d2, dpsi, deps, epsa, rb, rp, rbp, rn, rbpn); }
void iauNumat(double epsa, double dpsi, double deps, double rmatn[3][3]) { eraNumat(epsa, dpsi, deps, rmatn); }
double iauObl06(double d1, double d2) { return eraObl06(d1, d2); }
