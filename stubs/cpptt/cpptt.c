/* Stand-in for the native tooltip renderer cpptt.dll that WelviVik.ToolTip.HTMLToolTip calls
 * (GetSize measures a tooltip text, Draw renders it onto the tooltip's device context).
 * Under Mono, Graphics.GetHdc() hands out libgdiplus' graphics pointer as the HDC, so this
 * measures and draws the plain text (lines split at '\n') with libgdiplus. The text arrives as
 * UTF-16 (CharSet.Unicode), which is what libgdiplus takes.
 * Built by WelviVik/WelviVik.csproj into out/libcpptt.so; mapped in WelviVik.dll.config. */
typedef unsigned short WCHAR;
typedef struct { float X, Y, Width, Height; } RectF;

extern int GdipGetGenericFontFamilySansSerif(void **family);
extern int GdipCreateFont(void *family, float size, int style, int unit, void **font);
extern int GdipDeleteFont(void *font);
extern int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, void **bitmap);
extern int GdipGetImageGraphicsContext(void *image, void **graphics);
extern int GdipDeleteGraphics(void *graphics);
extern int GdipDisposeImage(void *image);
extern int GdipMeasureString(void *graphics, const WCHAR *text, int length, void *font, const RectF *layout,
                             void *format, RectF *box, int *codepoints, int *lines);
extern int GdipDrawString(void *graphics, const WCHAR *text, int length, void *font, const RectF *layout,
                          void *format, void *brush);
extern int GdipCreateSolidFill(unsigned int argb, void **brush);
extern int GdipDeleteBrush(void *brush);

#define FONT_SIZE_POINTS 8.25f
#define UNIT_POINT 3
#define PIXEL_FORMAT_32BPP_ARGB 0x0026200A

static void *create_font(void)
{
    void *family = 0, *font = 0;
    GdipGetGenericFontFamilySansSerif(&family);
    GdipCreateFont(family, FONT_SIZE_POINTS, 0, UNIT_POINT, &font);
    return font;
}

void GetSize(const WCHAR *text, int *x, int *y)
{
    void *bitmap = 0, *graphics = 0, *font = create_font();
    RectF layout = { 0, 0, 0, 0 }, box = { 0, 0, 0, 0 };
    GdipCreateBitmapFromScan0(1, 1, 0, PIXEL_FORMAT_32BPP_ARGB, 0, &bitmap);
    GdipGetImageGraphicsContext(bitmap, &graphics);
    if (text && font && graphics)
        GdipMeasureString(graphics, text, -1, font, &layout, 0, &box, 0, 0);
    *x = (int)(box.Width + 0.999f);
    *y = (int)(box.Height + 0.999f);
    if (graphics) GdipDeleteGraphics(graphics);
    if (bitmap) GdipDisposeImage(bitmap);
    if (font) GdipDeleteFont(font);
}

void Draw(void *hdc, const WCHAR *text, int x, int y)
{
    void *font = create_font(), *brush = 0;
    RectF layout = { (float)x, (float)y, 0, 0 };
    GdipCreateSolidFill(0xFF000000u, &brush);
    if (hdc && text && font && brush)
        GdipDrawString(hdc, text, -1, font, &layout, 0, brush);
    if (brush) GdipDeleteBrush(brush);
    if (font) GdipDeleteFont(font);
}
