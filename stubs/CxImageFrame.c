/*
 * Stand-in for the maker's native image library CxImageFrame.dll and for the few functions the
 * program takes from Windows' gdi32.dll and user32.dll. Built by the build with gcc and mapped to
 * those names with <dllmap> in the program's .config.
 *
 * Under Mono an HBITMAP (Bitmap.GetHbitmap, Image.FromHbitmap) is a libgdiplus GpBitmap* and a
 * Graphics' HDC is its GpGraphics*, so the bitmaps are loaded, resampled and changed through
 * libgdiplus' flat API. DeleteObject frees only the bitmaps this library handed out or was handed.
 *
 * The licence functions refuse every licence. The trial lasts 30 days from the first call, whose
 * time (seconds since 1970) is kept in the file $HOME/.ralmeria_trial.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef void GpBitmap;
typedef void GpGraphics;
typedef struct { int X, Y, Width, Height; } GpRect;
/* libgdiplus fills more than the public fields: leave room for its whole BitmapData. */
typedef struct { unsigned int Width, Height; int Stride; int PixelFormat; unsigned char *Scan0; char rest[256]; } GpBitmapData;

#define PixelFormat32bppARGB 0x26200A

extern int GdipCreateBitmapFromFile(const uint16_t *filename, GpBitmap **bitmap);
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, GpBitmap **bitmap);
extern int GdipCloneBitmapAreaI(int x, int y, int width, int height, int format, GpBitmap *src, GpBitmap **dst);
extern int GdipGetImageWidth(GpBitmap *image, unsigned int *width);
extern int GdipGetImageHeight(GpBitmap *image, unsigned int *height);
extern int GdipGetImageGraphicsContext(GpBitmap *image, GpGraphics **graphics);
extern int GdipSetInterpolationMode(GpGraphics *graphics, int mode);
extern int GdipDrawImageRectI(GpGraphics *graphics, GpBitmap *image, int x, int y, int width, int height);
extern int GdipDeleteGraphics(GpGraphics *graphics);
extern int GdipDisposeImage(GpBitmap *image);
extern int GdipBitmapLockBits(GpBitmap *bitmap, const GpRect *rect, unsigned int flags, int format, GpBitmapData *data);
extern int GdipBitmapUnlockBits(GpBitmap *bitmap, GpBitmapData *data);

/* ---- the bitmaps this library owns ---- */
static pthread_mutex_t owned_lock = PTHREAD_MUTEX_INITIALIZER;
static void **owned;
static size_t owned_count, owned_size;

static void *own(void *bitmap)
{
	size_t i;
	if (!bitmap) return 0;
	pthread_mutex_lock(&owned_lock);
	for (i = 0; i < owned_count && owned[i] != bitmap; i++) ;
	if (i == owned_count) {
		if (owned_count == owned_size) {
			owned_size = owned_size ? owned_size * 2 : 64;
			owned = realloc(owned, owned_size * sizeof(void *));
		}
		owned[owned_count++] = bitmap;
	}
	pthread_mutex_unlock(&owned_lock);
	return bitmap;
}

int DeleteObject(void *handle)
{
	size_t i;
	int found = 0;
	pthread_mutex_lock(&owned_lock);
	for (i = 0; i < owned_count; i++) {
		if (owned[i] == handle) {
			owned[i] = owned[--owned_count];
			found = 1;
			break;
		}
	}
	pthread_mutex_unlock(&owned_lock);
	if (found) GdipDisposeImage(handle);
	return found;
}

/* ---- images ---- */
void *GetHbitmapOfFile(void *hdc, const uint16_t *filename, int format)
{
	GpBitmap *bitmap = 0;
	/* BMP, GIF, JPG, PNG, ICO and TIF in the library's numbering; other kinds are not read. */
	if (format < 1 || format > 6) return 0;
	if (GdipCreateBitmapFromFile(filename, &bitmap) != 0) return 0;
	return own(bitmap);
}

void *GetResizedHbitmapOfImage(void *hdc, void *inbmp, int newWidth, int newHeight, int typeOfResample)
{
	GpBitmap *out = 0;
	GpGraphics *g = 0;
	own(inbmp);
	if (!inbmp || newWidth < 1 || newHeight < 1) return 0;
	if (GdipCreateBitmapFromScan0(newWidth, newHeight, 0, PixelFormat32bppARGB, 0, &out) != 0) return 0;
	GdipGetImageGraphicsContext(out, &g);
	GdipSetInterpolationMode(g, 7); /* high quality bicubic */
	GdipDrawImageRectI(g, inbmp, 0, 0, newWidth, newHeight);
	GdipDeleteGraphics(g);
	return own(out);
}

/* Saturation -100 (grey) … 0 (unchanged) … 100 (twice as far from grey). */
void *GetSaturateImageFromEnother(void *inbmp, int saturate, int type)
{
	GpBitmap *out = 0;
	GpBitmapData data;
	unsigned int w = 0, h = 0, x, y;
	double k = 1 + saturate / 100.0;
	own(inbmp);
	if (!inbmp) return 0;
	GdipGetImageWidth(inbmp, &w);
	GdipGetImageHeight(inbmp, &h);
	if (GdipCloneBitmapAreaI(0, 0, w, h, PixelFormat32bppARGB, inbmp, &out) != 0) return 0;
	GpRect rect = { 0, 0, (int)w, (int)h };
	memset(&data, 0, sizeof data);
	if (GdipBitmapLockBits(out, &rect, 3, PixelFormat32bppARGB, &data) != 0) {
		GdipDisposeImage(out);
		return 0;
	}
	for (y = 0; y < h; y++) {
		unsigned char *p = data.Scan0 + (size_t)y * data.Stride;
		for (x = 0; x < w; x++, p += 4) {
			double grey = 0.114 * p[0] + 0.587 * p[1] + 0.299 * p[2];
			for (int c = 0; c < 3; c++) {
				double v = grey + (p[c] - grey) * k;
				p[c] = v < 0 ? 0 : v > 255 ? 255 : (unsigned char)(v + 0.5);
			}
		}
	}
	GdipBitmapUnlockBits(out, &data);
	return own(out);
}

/* ---- licence and trial ---- */
int IsRegisteredFunction(void) { return 0; }
int IsValidKeyFunction(const void *key) { return 0; }
int GetRegistrationCode(void) { return 0; }
int GetRegistrationInformationFunction(void *key, void *name) { return 0; }

int GetTrialDaysFunction(int *total, int *left)
{
	const char *home = getenv("HOME");
	char path[4096];
	long long first = 0;
	time_t now = time(0);
	FILE *f;
	snprintf(path, sizeof path, "%s/.ralmeria_trial", home ? home : ".");
	f = fopen(path, "r");
	if (!f || fscanf(f, "%lld", &first) != 1) {
		first = (long long)now;
		if (f) fclose(f);
		f = fopen(path, "w");
		if (f) fprintf(f, "%lld\n", first);
	}
	if (f) fclose(f);
	long long days = ((long long)now - first) / 86400;
	*total = 30;
	*left = days >= 30 ? 0 : (int)(30 - (days < 0 ? 0 : days));
	return 1;
}

/* ---- user32 ---- */
int GetSystemMetrics(int index)
{
	/* SM_CONVERTIBLESLATEMODE is 0 in slate mode: this is a desktop. */
	return index == 0x2003 ? 1 : 0;
}

void keybd_event(unsigned char vk, unsigned char scan, unsigned int flags, void *extra) { }
