/* Stand-in for LACprimb.dll, the native acoustic engine of the program, which is not available.
   Written from its callers in src/ (DllLoad/DLLInit/GetExportedFuncs in CBT.EngineSetup.cs, the delegates in
   CBT.cs and their call sites). Built by the csproj (target BuildLinuxStubs) as a shared object
   under the file name LACprimb.dll next to GARVITIA.exe and opened through stubs/kernel32.c.
   All 13 exports are cdecl with plain names; no pointer is kept after a call returns.

   Model: each enabled box is a straight line of point sources on its front face, tilted by its
   angle. Per-element delays put the sources on a virtual circular arc (CBT) and Legendre shading
   weights them, so that the -6 dB edges fall near the coverage angles the program draws as rays
   (CBT.ColourMap.cs, CBT.SplLines.cs); asymmetric types are steered down. Per speaker and band the gain comes
   from the record (type, tap, M/S, 21-band EQ, attenuation, OverAtt) plus its delay. All element
   pressures are summed coherently with 1/r spreading, a simple element directivity and, when the
   record's flag is set, ISO 9613-1 air absorption. Results are dB SPL (re 20 uPa) in one of the
   21 third-octave bands 100 Hz .. 10 kHz; 0 when nothing radiates or the band is not 0..20.

   Positions arrive as {0, -(X - X0), Y - Y0} in metres: X into the room, Y up, relative to the
   reference point of the first enabled speaker. Tilt is in degrees, + = aimed down.

   PLACEHOLDER FIGURES (design choices of this stand-in, not data of the real boxes):
     box length L and depth D ............ BOX[] below; src/Data.cs draws the same boxes
     element pitch ....................... PITCH = 0.025 m
     arc angle ........................... (up + down coverage) / K_ARC, K_ARC = 0.64
     sensitivity ......................... 87 dB at 1 W / 1 m for L = 0.5 m, + 10 log10(L / 0.5)
     power on the direct (8/4 ohm) tap ... largest tap of the type; 100 W (70J, 70JE), 200 W (70J+70JE)
     low-frequency roll-off .............. 12 dB/oct below f_lo (BOX[])
     speech ("S") setting ................ a further 12 dB/oct high-pass at 200 Hz
     element directivity ................. omni at 100 Hz turning to cardioid at 10 kHz          */

#include <math.h>
#include <stdio.h>
#include <string.h>
#include <stdint.h>
#include <pthread.h>

#if defined(_WIN32)
#define LAC_API __declspec(dllexport)
#else
#define LAC_API __attribute__((visibility("default")))
#endif

#define NBANDS  21
#define IPV_LEN 546             /* record length, IPValue[0] */
#define VERSION 7497046         /* IPValue[1] */
#define MAXSP   3
#define MAXEL   128
#define PITCH   0.025
#define K_ARC   0.64
#define PI      3.14159265358979323846

static const double FREQ[NBANDS] = { 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000,
    1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000 };

/* Box kinds. Coverage up/down in degrees, broad and narrow, as the rays are drawn; taps in W as
   the tap lists of CBT.ArrayBoxesAndAxes.cs (index 0 = direct drive, placeholder power). */
typedef struct { double L, D, flo, up, dn, upN, dnN; int ntap; double tap[6]; } Box;
static const Box BOX[7] = {
    { 0.50, 0.15, 150, 10.0, 10.0, 10.0, 10.0, 5, { 60, 7.5, 15, 30, 60 } },            /* CBT50LA */
    { 1.00, 0.15, 100, 22.5, 22.5, 12.5, 12.5, 6, { 120, 7.5, 15, 30, 60, 120 } },      /* CBT100LA */
    { 0.70, 0.25, 120, 17.5, 27.5,  7.5, 17.5, 1, { 100 } },                            /* CBT70J */
    { 1.40, 0.25,  90, 17.5, 27.5,  7.5, 17.5, 1, { 200 } },                            /* CBT70J_70JE */
    { 2.00, 0.15,  80, 15.0, 15.0,  7.5,  7.5, 5, { 240, 30, 60, 120, 240 } },          /* CBT200LA_SYM */
    { 2.00, 0.15,  80,  7.5, 15.0,  7.5, 15.0, 5, { 240, 30, 60, 120, 240 } },          /* CBT200LA_PGC */
    { 0.70, 0.25, 120, 15.0, 15.0, 15.0, 15.0, 1, { 100 } },                            /* CBT70JE */
};
/* Model code 0..20 (ModelChange, CBT.ArraySelection.cs) -> kind, speech flag, narrow flag */
static const char CODE_KIND[21] = { 0,0, 1,1,1,1, 2,2,2,2, 3,3,3,3, 4,4,4,4, 5,5, 6 };
static const char CODE_S[21]    = { 0,1, 0,0,1,1, 0,0,1,1, 0,0,1,1, 0,0,1,1, 0,1, 0 };
static const char CODE_N[21]    = { 0,0, 0,1,0,1, 0,1,0,1, 0,1,0,1, 0,1,0,1, 0,0, 0 };

typedef struct {
    int kind, speech, narrow, ne;
    double tilt, att, delay, power;        /* deg, dB, s, W */
    double eq[NBANDS];                     /* dB, -99 = band off */
    double px, py;                         /* reference point */
    double ex[MAXEL], ey[MAXEL], w[MAXEL], tau[MAXEL];
    double ax, ay, cx, cy, steer;          /* element axis, acoustic centre, steering angle */
} Spk;

/* Shared state, guarded by lk. Seats are per thread. */
static pthread_mutex_t lk = PTHREAD_MUTEX_INITIALIZER;
static int nsp, air;
static double overatt, humid = 50, temp = 22, c = 344.4;     /* c: speed of sound at 22 deg C */
static double pos[MAXSP][2];
static Spk sp[MAXSP];
static int dirty = 1, bandok[NBANDS];
static double gain[NBANDS][MAXSP], alpha[NBANDS];    /* linear gain re 20 uPa at 1 m; Np/m */
static __thread double seat1[2], seat4[4][2];

/* ISO 9613-1 air absorption in dB/m at 101.325 kPa */
static double air_db_per_m(double f, double rh, double tc)
{
    double T = tc + 273.15, T0 = 293.15, tr = T / T0;
    double h = rh * pow(10, -6.8346 * pow(273.16 / T, 1.261) + 4.6151);
    double frO = 24 + 4.04e4 * h * (0.02 + h) / (0.391 + h);
    double frN = pow(tr, -0.5) * (9 + 280 * h * exp(-4.170 * (pow(tr, -1.0 / 3) - 1)));
    return 8.686 * f * f * (1.84e-11 * sqrt(tr) + pow(tr, -2.5) * (0.01275 * exp(-2239.1 / T) / (frO + f * f / frO)
        + 0.1068 * exp(-3352.0 / T) / (frN + f * f / frN)));
}

static double a_weight(double f)
{
    double f2 = f * f;
    return 20 * log10(12194.0 * 12194.0 * f2 * f2 / ((f2 + 20.6 * 20.6) * sqrt((f2 + 107.7 * 107.7) * (f2 + 737.9 * 737.9))
        * (f2 + 12194.0 * 12194.0))) + 2.00;
}

/* Element layout of one speaker: box-local (x forward, y up, origin at the top rear reference
   point), rotated by the tilt and moved to the reference point. */
static void build_speaker(Spk *s)
{
    const Box *b = &BOX[s->kind];
    int j;
    double up = s->narrow ? b->upN : b->up, dn = s->narrow ? b->dnN : b->dn;
    double a = (up + dn) / K_ARC / 2 * PI / 180, R = b->L / 2 / sin(a), sum = 0;
    double th = s->tilt * PI / 180, ct = cos(th), st = sin(th);
    s->steer = (dn - up) / 2 * PI / 180;
    s->ne = (int)(b->L / PITCH + 0.5);
    for (j = 0; j < s->ne; j++) {
        double h = (1 - 2.0 * j / (s->ne - 1)) * b->L / 2, y = -b->L / 2 + h;
        double psi = asin(h / R), z = fabs(psi) / a;
        s->ex[j] = s->px + b->D * ct + y * st;
        s->ey[j] = s->py - b->D * st + y * ct;
        s->w[j] = z < 1 ? 1 + 0.066 * z - 1.8 * z * z + 0.743 * z * z * z : 0;  /* Legendre shading */
        s->tau[j] = (R * (1 - cos(psi)) - h * sin(s->steer)) / c;      /* arc + steering delay */
        sum += s->w[j];
    }
    for (j = 0; j < s->ne; j++) s->w[j] /= sum;
    s->ax = ct; s->ay = -st;
    s->cx = s->px + b->D * ct - b->L / 2 * st;
    s->cy = s->py - b->D * st - b->L / 2 * ct;
}

/* Complex pressure of one speaker's elements at (x, y) for frequency f, per unit gain */
static void field(const Spk *s, double f, double anp, double x, double y, double *re, double *im)
{
    double beta = log(f / 100) / log(100), om = 2 * PI * f;
    int j;
    if (beta < 0) beta = 0;
    if (beta > 1) beta = 1;
    for (j = 0; j < s->ne; j++) {
        double dx = x - s->ex[j], dy = y - s->ey[j], r = sqrt(dx * dx + dy * dy), rr = r < 0.1 ? 0.1 : r;
        double ca = r > 1e-9 ? (dx * s->ax + dy * s->ay) / r : 1;
        double amp = s->w[j] * ((1 - beta) + beta * (1 + ca) / 2) / rr * exp(-anp * r);
        double ph = om * (s->delay + s->tau[j] + r / c);
        *re += amp * cos(ph);
        *im -= amp * sin(ph);
    }
}

/* Rebuild element tables after a change; band tables on first use of a band. Caller holds lk. */
static void prepare(int band)
{
    int i;
    if (dirty) {
        for (i = 0; i < nsp; i++) {
            sp[i].px = pos[i][0];
            sp[i].py = pos[i][1];
            build_speaker(&sp[i]);
        }
        memset(bandok, 0, sizeof bandok);
        dirty = 0;
    }
    if (bandok[band]) return;
    double f = FREQ[band];
    alpha[band] = air ? air_db_per_m(f, humid, temp) / 8.686 : 0;
    for (i = 0; i < nsp; i++) {
        Spk *s = &sp[i];
        const Box *b = &BOX[s->kind];
        double x4 = pow(f / b->flo, 4), s2 = pow(f / 200, 2), re = 0, im = 0;
        double g = 87 + 10 * log10(b->L / 0.5) + 10 * log10(s->power) + 10 * log10(x4 / (1 + x4))
            + (s->speech ? 10 * log10(s2 / (1 + s2)) : 0) + s->eq[band] - s->att - overatt;
        /* normalise the arc's far-field response on the beam centre (1000 m out) to flat */
        double dir = s->tilt * PI / 180 + s->steer;
        field(s, f, 0, s->cx + 1000 * cos(dir), s->cy - 1000 * sin(dir), &re, &im);
        gain[band][i] = s->eq[band] < -90 ? 0 : pow(10, g / 20) / (1000 * sqrt(re * re + im * im));
    }
    bandok[band] = 1;
}

/* Level at one seat: coherent SPL, power-sum SPL, earliest arrival (ms). Caller holds lk. */
static double level(int band, const double *x, double *lpow, double *tarr)
{
    double re = 0, im = 0, pw = 0, t = 1e30;
    int i;
    for (i = 0; i < nsp; i++) {
        double r1 = 0, i1 = 0, dx = x[0] - sp[i].cx, dy = x[1] - sp[i].cy;
        field(&sp[i], FREQ[band], alpha[band], x[0], x[1], &r1, &i1);
        re += gain[band][i] * r1;
        im += gain[band][i] * i1;
        pw += gain[band][i] * gain[band][i] * (r1 * r1 + i1 * i1);
        if (sp[i].delay + sqrt(dx * dx + dy * dy) / c < t) t = sp[i].delay + sqrt(dx * dx + dy * dy) / c;
    }
    if (lpow) *lpow = pw > 1 ? 10 * log10(pw) : 0;
    if (tarr) *tarr = nsp ? 1000 * t : 0;
    re = re * re + im * im;
    return re > 1 ? 10 * log10(re) : 0;
}

static void seat(double *d, const float *p) { d[0] = -p[1]; d[1] = p[2]; }

LAC_API int32_t GetVersionDLL(void) { return VERSION; }

LAC_API int32_t GetDataValue(void) { return IPV_LEN; }

/* The record of DLLInit (CBT.EngineSetup.cs). A record with a wrong checksum (e.g. read while the UI was
   rewriting it) is dropped and the previous configuration kept. */
LAC_API void SetSpData(const int32_t *p)
{
    static int warned;
    int32_t r[IPV_LEN];
    uint32_t sum = 0;
    int i, m;
    memcpy(r, p, sizeof r);
    for (i = 2; i < IPV_LEN - 1; i++) sum += (uint32_t)r[i];
    pthread_mutex_lock(&lk);
    if (r[1] != VERSION || sum != (uint32_t)r[IPV_LEN - 1]) {
        if (!warned++) fprintf(stderr, "LACprimb stand-in: bad speaker record, ignored\n");
        pthread_mutex_unlock(&lk);
        return;
    }
    nsp = r[2] < 0 ? 0 : r[2] > MAXSP ? MAXSP : r[2];
    air = r[3] != 0;
    overatt = r[5] / 10.0;
    for (i = 0; i < nsp; i++) {
        int code = r[90 + i] < 0 || r[90 + i] > 20 ? 0 : r[90 + i], tap = r[93 + i];
        sp[i].kind = CODE_KIND[code];
        sp[i].speech = CODE_S[code];
        sp[i].narrow = CODE_N[code];
        sp[i].power = BOX[sp[i].kind].tap[tap > 0 && tap < BOX[sp[i].kind].ntap ? tap : 0];
        sp[i].tilt = r[6 + i] / 10.0;
        sp[i].att = r[34 + i] / 10.0;
        sp[i].delay = r[62 + i] * 1e-6;
        for (m = 0; m < NBANDS; m++) {
            int e = (int8_t)(r[118 + 7 * i + m / 4] >> (8 * (m % 4)));
            sp[i].eq[m] = e <= -19 ? -99 : e > 6 ? 6 : e;
        }
    }
    dirty = 1;
    pthread_mutex_unlock(&lk);
}

/* Relative humidity in %, temperature in deg C (read only) */
LAC_API void SetRoomParams(const float *h, const float *t)
{
    pthread_mutex_lock(&lk);
    humid = *h < 0 ? 0 : *h > 100 ? 100 : *h;
    temp = *t < -20 ? -20 : *t > 50 ? 50 : *t;
    c = 331.3 * sqrt(1 + temp / 273.15);
    dirty = 1;
    pthread_mutex_unlock(&lk);
}

/* Reference points of the enabled speakers in record order */
LAC_API void SetSpPositions3(const float *p1, const float *p2, const float *p3)
{
    const float *p[MAXSP] = { p1, p2, p3 };
    int i;
    pthread_mutex_lock(&lk);
    for (i = 0; i < MAXSP; i++) {
        pos[i][0] = p[i] ? -p[i][1] : 0;
        pos[i][1] = p[i] ? p[i][2] : 0;
    }
    dirty = 1;
    pthread_mutex_unlock(&lk);
}

LAC_API void SetSpPosition(const float *p1) { SetSpPositions3(p1, NULL, NULL); }

LAC_API void SetSpPositions(const float *p1, const float *p2) { SetSpPositions3(p1, p2, NULL); }

LAC_API void SetSeatPosition(const float *s) { seat(seat1, s); }

LAC_API void Set4SeatPosition(const float *s1, const float *s2, const float *s3, const float *s4)
{
    seat(seat4[0], s1); seat(seat4[1], s2); seat(seat4[2], s3); seat(seat4[3], s4);
}

/* Selects a band ahead of the computation: builds its tables. 0 for a band outside 0..20. */
LAC_API int32_t SetFreqs(int32_t band)
{
    if (band < 0 || band >= NBANDS) return 0;
    pthread_mutex_lock(&lk);
    prepare(band);
    pthread_mutex_unlock(&lk);
    return 1;
}

/* The program passes mode = 1 (coherent sum of all speakers) everywhere; it is not looked at. */

/* All 21 bands at the single seat: Lev = dB SPL, Pha = A-weighted band levels, P = total dB(A) */
LAC_API void GetCompFR(int32_t mode, float *lev, float *pha, float *p)
{
    double tot = 0;
    int b;
    pthread_mutex_lock(&lk);
    for (b = 0; b < NBANDS; b++) {
        prepare(b);
        lev[b] = (float)level(b, seat1, NULL, NULL);
        pha[b] = lev[b] > 0 ? (float)(lev[b] + a_weight(FREQ[b])) : 0;
        if (lev[b] > 0) tot += pow(10, pha[b] / 10);
    }
    pthread_mutex_unlock(&lk);
    *p = tot > 1 ? (float)(10 * log10(tot)) : 0;
}

/* One band at the single seat: L1 = dB SPL, L2 = power sum of the speakers, L3 = arrival in ms */
LAC_API void GetCompFR1(int32_t mode, int32_t band, float *l1, float *l2, float *l3)
{
    double pw = 0, t = 0;
    *l1 = *l2 = *l3 = 0;
    if (band < 0 || band >= NBANDS) return;
    pthread_mutex_lock(&lk);
    prepare(band);
    *l1 = (float)level(band, seat1, &pw, &t);
    pthread_mutex_unlock(&lk);
    *l2 = (float)pw;
    *l3 = (float)t;
}

/* One band at the four seats: Lev4 = dB SPL, ArrTime = arrival in ms, Pha[band] = seat 1 in dB(A).
   The tables follow every change of input, so init (1 on a first point) needs no action here. */
LAC_API void GetCompFR4(int32_t mode, int32_t band, float *lev4, float *pha, float *arr, int32_t init)
{
    double t;
    int k;
    for (k = 0; k < 4; k++) lev4[k] = arr[k] = 0;
    if (band < 0 || band >= NBANDS) return;
    pthread_mutex_lock(&lk);
    prepare(band);
    for (k = 0; k < 4; k++) {
        lev4[k] = (float)level(band, seat4[k], NULL, &t);
        arr[k] = (float)t;
    }
    pthread_mutex_unlock(&lk);
    pha[band] = lev4[0] > 0 ? (float)(lev4[0] + a_weight(FREQ[band])) : 0;
}
