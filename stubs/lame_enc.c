/* Stand-in for lame_enc.dll, the BladeEnc-style MP3 encoder DLL for Windows.
 * Built as liblame_enc.so; every call hands the real work on to Debian's
 * libmp3lame (-lmp3lame).  Only the functions the program uses are here:
 * beInitStream, beEncodeChunk, beDeinitStream, beCloseStream,
 * beWriteVBRHeader and beVersion.  Stream handles are 1..MAX_STREAMS. */
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <lame/lame.h>

#define EXPORT __attribute__((visibility("default")))

#define BE_ERR_SUCCESSFUL                 0
#define BE_ERR_INVALID_FORMAT             1
#define BE_ERR_INVALID_FORMAT_PARAMETERS  2
#define BE_ERR_NO_MORE_HANDLES            3
#define BE_ERR_INVALID_HANDLE             4
#define BE_ERR_BUFFER_TOO_SMALL           5

#define BE_CONFIG_LAME  256
#define MAX_STREAMS     16
#define CHUNK_FRAMES    1152
#define CHUNK_BYTES     (CHUNK_FRAMES * 5 / 4 + 7200) /* lame.h worst case */

#pragma pack(push, 1)
typedef struct {
    uint32_t dwConfig;        /* 0: must be BE_CONFIG_LAME */
    uint32_t dwStructVersion; /* 4 */
    uint32_t dwStructSize;    /* 8 */
    uint32_t dwSampleRate;    /* 12 */
    uint32_t dwReSampleRate;  /* 16: 0 = same as input */
    int32_t  nMode;           /* 20: 0 stereo, 1 joint, 2 dual, 3 mono */
    uint32_t dwBitrate;       /* 24: CBR rate, or VBR minimum (kbit/s) */
    uint32_t dwMaxBitrate;    /* 28 */
    int32_t  nPreset;         /* 32: ignored */
    uint32_t dwMpegVersion;   /* 36: ignored, follows the sample rate */
    uint32_t dwPsyModel;      /* 40: ignored */
    uint32_t dwEmphasis;      /* 44 */
    int32_t  bPrivate;        /* 48 */
    int32_t  bCRC;            /* 52 */
    int32_t  bCopyright;      /* 56 */
    int32_t  bOriginal;       /* 60 */
    int32_t  bWriteVBRHeader; /* 64 */
    int32_t  bEnableVBR;      /* 68 */
    int32_t  nVBRQuality;     /* 72: 0 best .. 9 */
    uint32_t dwVbrAbr_bps;    /* 76: ABR mean bitrate in bit/s */
    int32_t  nVbrMethod;      /* 80: -1 none, 0 default, 1 old, 2 new, 3 mtrh, 4 abr */
    int32_t  bNoRes;          /* 84 */
    int32_t  bStrictIso;      /* 88 */
    uint16_t nQuality;        /* 92: low byte quality, high byte its complement */
    uint8_t  btReserved[237]; /* 94 .. 330 */
} BE_CONFIG;

typedef struct {
    uint8_t  byDLLMajorVersion;
    uint8_t  byDLLMinorVersion;
    uint8_t  byMajorVersion;
    uint8_t  byMinorVersion;
    uint8_t  byDay;
    uint8_t  byMonth;
    uint16_t wYear;
    char     zHomepage[129];
    uint8_t  byAlphaLevel;
    uint8_t  byBetaLevel;
    uint8_t  byMMXEnabled;
    uint8_t  btReserved[125];
} BE_VERSION;
#pragma pack(pop)

_Static_assert(offsetof(BE_CONFIG, nQuality) == 92, "BE_CONFIG layout");
_Static_assert(sizeof(BE_CONFIG) == 331, "BE_CONFIG size");
_Static_assert(sizeof(BE_VERSION) == 265, "BE_VERSION size");

static lame_global_flags *streams[MAX_STREAMS];
/* The most recently closed stream, kept for beWriteVBRHeader. */
static lame_global_flags *last_closed;

static void drop_last_closed(void)
{
    if (last_closed) {
        lame_close(last_closed);
        last_closed = NULL;
    }
}

static lame_global_flags *lookup(uint32_t hbe)
{
    if (hbe < 1 || hbe > MAX_STREAMS)
        return NULL;
    return streams[hbe - 1];
}

EXPORT uint32_t beInitStream(BE_CONFIG *cfg, uint32_t *dwSamples,
                             uint32_t *dwBufferSize, uint32_t *phbeStream)
{
    lame_global_flags *gf;
    int slot, channels;

    drop_last_closed();
    if (!cfg || !dwSamples || !dwBufferSize || !phbeStream)
        return BE_ERR_INVALID_FORMAT_PARAMETERS;
    if (cfg->dwConfig != BE_CONFIG_LAME)
        return BE_ERR_INVALID_FORMAT;
    for (slot = 0; slot < MAX_STREAMS && streams[slot]; slot++)
        ;
    if (slot == MAX_STREAMS)
        return BE_ERR_NO_MORE_HANDLES;

    gf = lame_init();
    if (!gf)
        return BE_ERR_INVALID_FORMAT_PARAMETERS;
    channels = cfg->nMode == 3 ? 1 : 2;
    lame_set_num_channels(gf, channels);
    lame_set_in_samplerate(gf, (int)cfg->dwSampleRate);
    if (cfg->dwReSampleRate)
        lame_set_out_samplerate(gf, (int)cfg->dwReSampleRate);
    switch (cfg->nMode) {
    case 1:  lame_set_mode(gf, JOINT_STEREO); break;
    case 3:  lame_set_mode(gf, MONO); break;
    default: lame_set_mode(gf, STEREO); break; /* libmp3lame has no dual channel */
    }

    if (cfg->bEnableVBR && cfg->nVbrMethod != -1) {
        switch (cfg->nVbrMethod) {
        case 1:  lame_set_VBR(gf, vbr_rh); break;
        case 2:
        case 3:  lame_set_VBR(gf, vbr_mtrh); break;
        case 4:  lame_set_VBR(gf, vbr_abr); break;
        default: lame_set_VBR(gf, vbr_default); break;
        }
        if (cfg->nVbrMethod == 4)
            lame_set_VBR_mean_bitrate_kbps(gf, (int)(cfg->dwVbrAbr_bps / 1000));
        else if (cfg->nVBRQuality >= 0 && cfg->nVBRQuality <= 9)
            lame_set_VBR_q(gf, cfg->nVBRQuality);
        if (cfg->dwBitrate)
            lame_set_VBR_min_bitrate_kbps(gf, (int)cfg->dwBitrate);
        if (cfg->dwMaxBitrate && cfg->dwMaxBitrate >= cfg->dwBitrate)
            lame_set_VBR_max_bitrate_kbps(gf, (int)cfg->dwMaxBitrate);
    } else {
        lame_set_VBR(gf, vbr_off);
        lame_set_brate(gf, (int)cfg->dwBitrate);
    }

    lame_set_bWriteVbrTag(gf, cfg->bWriteVBRHeader ? 1 : 0);
    lame_set_emphasis(gf, (int)cfg->dwEmphasis);
    lame_set_extension(gf, cfg->bPrivate ? 1 : 0);
    lame_set_error_protection(gf, cfg->bCRC ? 1 : 0);
    lame_set_copyright(gf, cfg->bCopyright ? 1 : 0);
    lame_set_original(gf, cfg->bOriginal ? 1 : 0);
    lame_set_disable_reservoir(gf, cfg->bNoRes ? 1 : 0);
    lame_set_strict_ISO(gf, cfg->bStrictIso ? 1 : 0);
    /* The quality only counts when its high byte is the complement of the low one. */
    if ((cfg->nQuality & 0xff) == ((~cfg->nQuality >> 8) & 0xff)
        && (cfg->nQuality & 0xff) <= 9)
        lame_set_quality(gf, cfg->nQuality & 0xff);

    if (lame_init_params(gf) < 0) {
        lame_close(gf);
        return BE_ERR_INVALID_FORMAT_PARAMETERS;
    }
    streams[slot] = gf;
    *phbeStream = (uint32_t)slot + 1;
    *dwSamples = CHUNK_FRAMES * (uint32_t)channels;
    *dwBufferSize = CHUNK_BYTES;
    return BE_ERR_SUCCESSFUL;
}

EXPORT uint32_t beEncodeChunk(uint32_t hbe, uint32_t nSamples, const int16_t *pSamples,
                              uint8_t *pOutput, uint32_t *pdwOutput)
{
    lame_global_flags *gf = lookup(hbe);
    int channels, frames, n;

    if (!gf)
        return BE_ERR_INVALID_HANDLE;
    if (!pdwOutput || !pOutput || (nSamples && !pSamples))
        return BE_ERR_INVALID_FORMAT_PARAMETERS;
    *pdwOutput = 0;
    channels = lame_get_num_channels(gf);
    frames = (int)(nSamples / (uint32_t)channels);
    if (channels == 2)
        n = lame_encode_buffer_interleaved(gf, (short *)pSamples, frames, pOutput,
                                           frames * 5 / 4 + 7200);
    else
        n = lame_encode_buffer(gf, pSamples, pSamples, frames, pOutput,
                               frames * 5 / 4 + 7200);
    if (n == -1)
        return BE_ERR_BUFFER_TOO_SMALL;
    if (n < 0)
        return BE_ERR_INVALID_FORMAT_PARAMETERS;
    *pdwOutput = (uint32_t)n;
    return BE_ERR_SUCCESSFUL;
}

EXPORT uint32_t beDeinitStream(uint32_t hbe, uint8_t *pOutput, uint32_t *pdwOutput)
{
    lame_global_flags *gf = lookup(hbe);
    int n;

    if (!gf)
        return BE_ERR_INVALID_HANDLE;
    if (!pOutput || !pdwOutput)
        return BE_ERR_INVALID_FORMAT_PARAMETERS;
    n = lame_encode_flush(gf, pOutput, CHUNK_BYTES);
    if (n < 0) {
        *pdwOutput = 0;
        return n == -1 ? BE_ERR_BUFFER_TOO_SMALL : BE_ERR_INVALID_FORMAT_PARAMETERS;
    }
    *pdwOutput = (uint32_t)n;
    return BE_ERR_SUCCESSFUL;
}

EXPORT uint32_t beCloseStream(uint32_t hbe)
{
    lame_global_flags *gf = lookup(hbe);

    if (!gf)
        return BE_ERR_INVALID_HANDLE;
    streams[hbe - 1] = NULL;
    drop_last_closed();
    last_closed = gf;
    return BE_ERR_SUCCESSFUL;
}

EXPORT uint32_t beWriteVBRHeader(const char *mp3Path)
{
    FILE *f;

    if (!last_closed)
        return BE_ERR_INVALID_HANDLE;
    f = mp3Path ? fopen(mp3Path, "rb+") : NULL;
    if (f) {
        lame_mp3_tags_fid(last_closed, f);
        fclose(f);
    }
    drop_last_closed();
    return f ? BE_ERR_SUCCESSFUL : BE_ERR_INVALID_FORMAT_PARAMETERS;
}

EXPORT void beVersion(uint8_t *ver)
{
    static const char months[] = "JanFebMarAprMayJunJulAugSepOctNovDec";
    const char *date = __DATE__; /* "Mmm dd yyyy": build date of this library */
    BE_VERSION v;
    lame_version_t lv;
    int m;

    if (!ver)
        return;
    get_lame_version_numerical(&lv);
    memset(&v, 0, sizeof v);
    v.byDLLMajorVersion = (uint8_t)lv.major;
    v.byDLLMinorVersion = (uint8_t)lv.minor;
    v.byMajorVersion = (uint8_t)lv.major;
    v.byMinorVersion = (uint8_t)lv.minor;
    v.byAlphaLevel = (uint8_t)lv.alpha;
    v.byBetaLevel = (uint8_t)lv.beta;
    for (m = 0; m < 12 && strncmp(months + 3 * m, date, 3); m++)
        ;
    v.byMonth = (uint8_t)(m + 1);
    v.byDay = (uint8_t)((date[4] == ' ' ? 0 : date[4] - '0') * 10 + date[5] - '0');
    v.wYear = (uint16_t)((date[7] - '0') * 1000 + (date[8] - '0') * 100
                         + (date[9] - '0') * 10 + (date[10] - '0'));
    strncpy(v.zHomepage, get_lame_url(), sizeof v.zHomepage - 1);
    memcpy(ver, &v, sizeof v);
}
