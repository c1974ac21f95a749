/*
 * Smooths a stream of samples with a fourth-order low-pass IIR filter built from cascaded
 * second-order sections. Configure must run before Step or either Reset, because it creates the
 * coefficient and state arrays they read. It scales the chosen prototype poles to the cutoff, maps
 * them to the z-plane by the bilinear transform, and sets section gains so that the cascade passes
 * DC unchanged. Step then pushes each sample through the sections, updating the delay state in
 * Zee.
 */
using System;
using System.Numerics;

namespace WMR100WxStation
    {
        public class AnimationFilter
            {
                /// <summary>
                /// Only one pole of each conjugate pair is stored. PoleZeroArray adds the partners,
                /// so two entries give four poles and two sections.
                /// </summary>
                private double[] BesselPolesRe = new double[] { -0.6572, -0.9048 };
                private double[] BesselPolesIm = new double[] { 0.8302, 0.2709 };
                private double[] ButterPolesRe = new double[] { -0.3827, -0.9239 };
                private double[] ButterPolesIm = new double[] { 0.9239, 0.3827 };

                private Complex[] BesselPoles;
                private Complex[] ButterPoles;

                private double Gain;
                private double[,] SosNumerator;
                private double[,] SosDenominator;
                private double[,] Zee;
                private double[] SosGains;
                private double[] SosResetFactor;

                public AnimationFilter()
                    {
                        BesselPoles = PoleZeroArray(BesselPolesRe, BesselPolesIm);
                        ButterPoles = PoleZeroArray(ButterPolesRe, ButterPolesIm);
                    }

                public double Step(double x)
                    {
                        int filtersize = SosNumerator.GetLength(0);
                        double[] ynode = new double[filtersize + 1];
                        double filtNode;

                        ynode[0] = x;
                        // Each section is direct form II: Zee[i,0] and Zee[i,1] hold its last two
                        // intermediate values, and its output becomes the next section's input.
                        for (int i = 0; i < filtersize; i++)
                            {
                                // The numerator's leading coefficient is one, so filtNode enters
                                // the output unscaled and all scaling is left to Gain.
                                filtNode = ynode[i] - SosDenominator[i, 0] * Zee[i, 0] - SosDenominator[i, 1] * Zee[i, 1];

                                ynode[i + 1] = filtNode + SosNumerator[i, 0] * Zee[i, 0] + SosNumerator[i, 1] * Zee[i, 1];

                                Zee[i, 1] = Zee[i, 0];
                                Zee[i, 0] = filtNode;
                            }
                        return ynode[filtersize] * Gain;
                    }

                public void Configure(double Fs, double Fc, double Fp, bool Overshoot)
                    {
                        // The poles are copied so that the scaling below leaves the stored
                        // prototypes unchanged.
                        Complex[] Poles = new Complex[Overshoot ? ButterPoles.Length : BesselPoles.Length];
                        Array.Copy(Overshoot ? ButterPoles : BesselPoles, Poles, Poles.Length);

                        double T = 1.0 / Fs;    /* sampling period */

                        /* Frequency pre-warping: */
                        Fp = Math.Max(0.000001, Math.Min(0.4999999 * Fs, Fp));  // To avoid filter instability
                        double WP = 2.0 * Math.PI * Fp;
                        // Pre-warping factor that makes the digital response match the analog one
                        // at Fp. For example, Fs=10 and Fp=2.5 give tan(pi/4)=1 and GAGW=20/(5
                        // pi)≈1.27.
                        double GAGW = 2.0 * Fs * Math.Tan(WP * T / 2.0) / WP;

                        double WC = 2.0 * Math.PI * Fc * GAGW;

                        /* Normalize poles: */
                        for (int i = 0; i < Poles.Length; i++)
                            Poles[i] *= WC;

                        Complex[] ad = new Complex[Poles.Length];
                        Complex[] sg = new Complex[Poles.Length];

                        /* Map s-plane poles to z-plane using Bilinear Transform */
                        for (int i = 0; i < Poles.Length; i++)
                            {
                                sg[i] = new Complex(-1.0, 0.0);
                                ad[i] = (2.0 * Fs + Poles[i]) / (2.0 * Fs - Poles[i]);
                            }

                        int filtersize = Poles.Length >> 1;

                        SosNumerator = new double[filtersize, 2];
                        SosDenominator = new double[filtersize, 2];
                        SosGains = new double[filtersize];
                        SosResetFactor = new double[filtersize];
                        for (int i = 0; i < SosGains.Length; i++)
                            SosGains[i] = 1.0;

                        int count = 0;
                        Gain = 1.0;
                        // Stepping by two takes the first pole of each conjugate pair. Its real
                        // part and magnitude fully define the pair's denominator.
                        for (int i = 0; i < ad.Length; i += 2)
                            {
                                // Both zeros sit at z=-1, giving the numerator 1 + 2z^-1 + z^-2.
                                SosNumerator[count, 0] = -2.0 * sg[i].Real;
                                var mag = sg[i].Magnitude;
                                SosNumerator[count, 1] = mag * mag;
                                SosDenominator[count, 0] = -2.0 * ad[i].Real;
                                mag = ad[i].Magnitude;
                                SosDenominator[count, 1] = mag * mag;
                                // At z=1 the numerator sums to 4, so this is the reciprocal of the
                                // section's DC gain, and their product in Gain gives the cascade
                                // unit DC gain.
                                SosGains[count] = (1.0 + SosDenominator[count, 0] + SosDenominator[count, 1]) / (1.0 + SosNumerator[count, 0] + SosNumerator[count, 1]);
                                Gain *= SosGains[count];
                                // This simplifies to 1/(1 + a1 + a2), the steady-state delay value
                                // per unit of section input.
                                SosResetFactor[count] = (1.0 / SosGains[count] - 1.0) / (SosNumerator[count, 0] + SosNumerator[count, 1] - SosDenominator[count, 0] - SosDenominator[count, 1]);
                                count++;
                            }

                        Zee = new double[filtersize, 2];
                        Zee.Initialize();
                    }

                /// <summary>
                /// Zeroes all delays, as if every earlier input were zero.
                /// </summary>
                public void Reset()
                    {
                        Array.Clear(Zee, 0, Zee.Length);
                    }

                /// <summary>
                /// Loads each section's delays with their steady state for a constant input x, so
                /// Step returns x at once with no start-up transient. Dividing a by a section's
                /// gain gives that section's steady output, which is the next section's input.
                /// </summary>
                public void Reset(double x)
                    {
                        int NumberSos = SosGains.Length;

                        double a = x;
                        for (int s = 0; s < NumberSos; s++)
                            {
                                double er = a * SosResetFactor[s];
                                Zee[s, 0] = Zee[s, 1] = er;
                                a /= SosGains[s];
                            }
                    }

                /// <summary>
                /// Appends the conjugate after each entry with a nonzero imaginary part. Real
                /// entries appear once.
                /// </summary>
                private Complex[] PoleZeroArray(double[] Real, double[] Imag)
                    {
                        int count = 0;
                        for (int i = 0; i < Imag.Length; i++)
                            count += (Imag[i] == 0.0) ? 1 : 2;
                        var newArray = new Complex[count];
                        count = 0;
                        for (int i = 0; i < Imag.Length; i++)
                            {
                                newArray[count++] = new Complex(Real[i], Imag[i]);
                                if (Imag[i] != 0.0)
                                    {
                                        newArray[count] = Complex.Conjugate(newArray[count - 1]);
                                        count++;
                                    }
                            }
                        return newArray;
                    }
            }
    }
