/* Stand-in for msacm32.dll, the Windows Audio Compression Manager, limited to
 * what its MPEG Layer-3 codec does for an encoder: pick a Layer-3 format and
 * convert 16-bit PCM into MP3.  Built as libmsacm32.so; the real work is
 * handed on to Debian's libmp3lame (-lmp3lame).  Structures use the 64-bit
 * Windows layouts (pointers 8 bytes); fields are read at their byte offsets. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <lame/lame.h>

#define EXPORT __attribute__((visibility("default")))

#define MMSYSERR_NOERROR      0
#define MMSYSERR_INVALHANDLE  5
#define MMSYSERR_NOMEM        7
#define MMSYSERR_INVALFLAG    10
#define MMSYSERR_INVALPARAM   11
#define ACMERR_NOTPOSSIBLE    512
#define ACMERR_UNPREPARED     514

#define WAVE_FORMAT_PCM             1
#define WAVE_FORMAT_MPEGLAYER3      0x55
#define MPEGLAYER3_WFX_SIZE         30
#define ACM_STREAMOPENF_QUERY       0x1
#define ACM_STREAMSIZEF_SOURCE      0x0
#define ACM_STREAMCONVERTF_END      0x20
#define ACMSTREAMHEADER_STATUSF_DONE     0x10000
#define ACMSTREAMHEADER_STATUSF_PREPARED 0x20000

/* ACMFORMATCHOOSEW (x64) */
#define AFC_PWFX          16
#define AFC_CBWFX         24
#define AFC_SZFORMATTAG   40   /* WCHAR[48] */
#define AFC_SZFORMAT      136  /* WCHAR[128] */

/* ACMSTREAMHEADER (x64) */
#define ASH_FDWSTATUS     4
#define ASH_PBSRC         16
#define ASH_CBSRCLENGTH   24
#define ASH_CBSRCUSED     28
#define ASH_PBDST         40
#define ASH_CBDSTLENGTH   48
#define ASH_CBDSTUSED     52

typedef struct {
    lame_global_flags *gf;
    int channels;
    int flushed;
} acm_stream;

static uint16_t get16(const uint8_t *p, int off) { uint16_t v; memcpy(&v, p + off, 2); return v; }
static uint32_t get32(const uint8_t *p, int off) { uint32_t v; memcpy(&v, p + off, 4); return v; }
static void *getptr(const uint8_t *p, int off) { void *v; memcpy(&v, p + off, sizeof v); return v; }
static void set32(uint8_t *p, int off, uint32_t v) { memcpy(p + off, &v, 4); }

/* A CBR encoder for 16-bit PCM in, or NULL when libmp3lame cannot produce
 * exactly this MP3 format (sample rate unchanged, bitrate exact). */
static lame_global_flags *open_encoder(int rate, int channels, int kbps)
{
    lame_global_flags *gf = lame_init();

    if (!gf)
        return NULL;
    lame_set_num_channels(gf, channels);
    lame_set_in_samplerate(gf, rate);
    lame_set_out_samplerate(gf, rate);
    lame_set_mode(gf, channels == 1 ? MONO : JOINT_STEREO);
    lame_set_VBR(gf, vbr_off);
    lame_set_brate(gf, kbps);
    lame_set_bWriteVbrTag(gf, 0);
    if (lame_init_params(gf) < 0 || lame_get_brate(gf) != kbps
        || lame_get_out_samplerate(gf) != rate) {
        lame_close(gf);
        return NULL;
    }
    return gf;
}

/* Checks an MPEGLAYER3WAVEFORMAT; returns its bitrate in kbit/s, or 0. */
static int mp3_kbps(const uint8_t *wfx)
{
    int channels = get16(wfx, 2);

    if (get16(wfx, 0) != WAVE_FORMAT_MPEGLAYER3 || channels < 1 || channels > 2)
        return 0;
    return (int)((uint64_t)get32(wfx, 8) * 8 / 1000);
}

static void put_wide(uint8_t *dst, const char *s, size_t max)
{
    size_t i;

    for (i = 0; i + 1 < max && s[i]; i++) {
        uint16_t c = (uint8_t)s[i];
        memcpy(dst + 2 * i, &c, 2);
    }
    memset(dst + 2 * i, 0, 2);
}

EXPORT uint32_t acmFormatChooseW(void *afc)
{
    uint8_t *p = afc, *wfx;
    lame_global_flags *gf;
    int kbps, rate, channels;
    char text[128];

    if (!p)
        return MMSYSERR_INVALPARAM;
    wfx = getptr(p, AFC_PWFX);
    if (!wfx || get32(p, AFC_CBWFX) < MPEGLAYER3_WFX_SIZE)
        return MMSYSERR_INVALPARAM;
    kbps = mp3_kbps(wfx);
    rate = (int)get32(wfx, 4);
    channels = get16(wfx, 2);
    if (!kbps || !(gf = open_encoder(rate, channels, kbps)))
        return ACMERR_NOTPOSSIBLE;
    lame_close(gf);
    snprintf(text, sizeof text, "%d kBit/s, %d Hz, %s", kbps, rate,
             channels == 1 ? "Mono" : "Stereo");
    put_wide(p + AFC_SZFORMATTAG, "MPEG Layer-3", 48);
    put_wide(p + AFC_SZFORMAT, text, 128);
    return MMSYSERR_NOERROR;
}

EXPORT uint32_t acmStreamOpen(void **phas, void *had, const uint8_t *pwfxSrc,
                              const uint8_t *pwfxDst, void *pwfltr, uintptr_t dwCallback,
                              uintptr_t dwInstance, uint32_t fdwOpen)
{
    lame_global_flags *gf;
    acm_stream *s;
    int kbps, rate, channels;

    (void)had; (void)pwfltr; (void)dwCallback; (void)dwInstance;
    if (!pwfxSrc || !pwfxDst)
        return MMSYSERR_INVALPARAM;
    rate = (int)get32(pwfxSrc, 4);
    channels = get16(pwfxSrc, 2);
    kbps = mp3_kbps(pwfxDst);
    if (get16(pwfxSrc, 0) != WAVE_FORMAT_PCM || get16(pwfxSrc, 14) != 16
        || channels < 1 || channels > 2 || !kbps
        || get16(pwfxDst, 2) != channels || (int)get32(pwfxDst, 4) != rate)
        return ACMERR_NOTPOSSIBLE;
    if (!(gf = open_encoder(rate, channels, kbps)))
        return ACMERR_NOTPOSSIBLE;
    if (fdwOpen & ACM_STREAMOPENF_QUERY) {
        lame_close(gf);
        return MMSYSERR_NOERROR;
    }
    if (!phas || !(s = calloc(1, sizeof *s))) {
        lame_close(gf);
        return phas ? MMSYSERR_NOMEM : MMSYSERR_INVALPARAM;
    }
    s->gf = gf;
    s->channels = channels;
    *phas = s;
    return MMSYSERR_NOERROR;
}

EXPORT uint32_t acmStreamSize(void *has, uint32_t cbInput, uint32_t *pdwOutputBytes,
                              uint32_t fdwSize)
{
    acm_stream *s = has;
    uint64_t frames, bytes;

    if (!s)
        return MMSYSERR_INVALHANDLE;
    if (!pdwOutputBytes)
        return MMSYSERR_INVALPARAM;
    if (fdwSize != ACM_STREAMSIZEF_SOURCE)
        return MMSYSERR_INVALFLAG;
    frames = cbInput / (2u * (uint32_t)s->channels);
    bytes = frames * 5 / 4 + 7200;   /* lame.h worst case, per channel samples */
    *pdwOutputBytes = bytes > UINT32_MAX ? UINT32_MAX : (uint32_t)bytes;
    return MMSYSERR_NOERROR;
}

EXPORT uint32_t acmStreamPrepareHeader(void *has, void *hdr, uint32_t fdw)
{
    (void)fdw;
    if (!has)
        return MMSYSERR_INVALHANDLE;
    if (!hdr)
        return MMSYSERR_INVALPARAM;
    set32(hdr, ASH_FDWSTATUS, get32(hdr, ASH_FDWSTATUS) | ACMSTREAMHEADER_STATUSF_PREPARED);
    return MMSYSERR_NOERROR;
}

EXPORT uint32_t acmStreamUnprepareHeader(void *has, void *hdr, uint32_t fdw)
{
    (void)fdw;
    if (!has)
        return MMSYSERR_INVALHANDLE;
    if (!hdr)
        return MMSYSERR_INVALPARAM;
    set32(hdr, ASH_FDWSTATUS, get32(hdr, ASH_FDWSTATUS) & ~ACMSTREAMHEADER_STATUSF_PREPARED);
    return MMSYSERR_NOERROR;
}

EXPORT uint32_t acmStreamConvert(void *has, void *hdr, uint32_t fdwConvert)
{
    acm_stream *s = has;
    uint8_t *h = hdr, *src, *dst;
    uint32_t status, dstlen, frames, used = 0;
    int n = 0;

    if (!s)
        return MMSYSERR_INVALHANDLE;
    if (!h)
        return MMSYSERR_INVALPARAM;
    status = get32(h, ASH_FDWSTATUS);
    if (!(status & ACMSTREAMHEADER_STATUSF_PREPARED))
        return ACMERR_UNPREPARED;
    set32(h, ASH_FDWSTATUS, status & ~ACMSTREAMHEADER_STATUSF_DONE);
    src = getptr(h, ASH_PBSRC);
    dst = getptr(h, ASH_PBDST);
    dstlen = get32(h, ASH_CBDSTLENGTH);
    if (dstlen > INT32_MAX)
        dstlen = INT32_MAX;
    frames = get32(h, ASH_CBSRCLENGTH) / (2u * (uint32_t)s->channels);
    if (frames && !src)
        return MMSYSERR_INVALPARAM;
    if (frames > INT32_MAX / 4)
        frames = INT32_MAX / 4;
    set32(h, ASH_CBSRCUSED, 0);
    set32(h, ASH_CBDSTUSED, 0);

    /* libmp3lame reads a buffer size of 0 as "unlimited", so never pass 0. */
    if (frames) {
        if (!dst || !dstlen)
            return ACMERR_NOTPOSSIBLE;
        if (s->channels == 2)
            n = lame_encode_buffer_interleaved(s->gf, (short *)src, (int)frames, dst, (int)dstlen);
        else
            n = lame_encode_buffer(s->gf, (short *)src, (short *)src, (int)frames, dst, (int)dstlen);
        if (n < 0)
            return ACMERR_NOTPOSSIBLE;
        used = (uint32_t)n;
    }
    if ((fdwConvert & ACM_STREAMCONVERTF_END) && !s->flushed) {
        if (!dst || dstlen == used)
            return ACMERR_NOTPOSSIBLE;
        n = lame_encode_flush(s->gf, dst + used, (int)(dstlen - used));
        if (n < 0)
            return ACMERR_NOTPOSSIBLE;
        used += (uint32_t)n;
        s->flushed = 1;
    }
    set32(h, ASH_CBSRCUSED, frames * 2u * (uint32_t)s->channels);
    set32(h, ASH_CBDSTUSED, used);
    set32(h, ASH_FDWSTATUS, get32(h, ASH_FDWSTATUS) | ACMSTREAMHEADER_STATUSF_DONE);
    return MMSYSERR_NOERROR;
}

EXPORT uint32_t acmStreamClose(void *has, uint32_t fdwClose)
{
    acm_stream *s = has;

    (void)fdwClose;
    if (!s)
        return MMSYSERR_INVALHANDLE;
    lame_close(s->gf);
    free(s);
    return MMSYSERR_NOERROR;
}
