/* Stand-in for ppdll.dll, the two-page splitter (outside code), built as libppdll.so beside
   ScanManage.exe. gogo(source, destination, left, right, para...) reads a scan of two facing
   pages and writes its left half to `left` and its right half to `right`, as PNG or BMP where
   their names end so and as JPEG otherwise. The paths are Windows paths (a \ is read as /). It
   returns 0, or -1 when the source cannot be read or a half cannot be written. Images go through
   stb_image (Debian's libstb-dev). The book parameters are not read: the split is always down the
   middle. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stb/stb_image.h>
#include <stb/stb_image_write.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static int write_half(const unsigned char *img, int w, int h, int n, int x0, int hw, const char *dest)
{
    unsigned char *half = malloc((size_t)hw * h * n);
    for (int y = 0; y < h; y++)
        memcpy(half + (size_t)y * hw * n, img + ((size_t)y * w + x0) * n, (size_t)hw * n);
    char *path = unix_path(dest);
    const char *ext = strrchr(path, '.');
    int ok = ext && !strcasecmp(ext, ".png") ? stbi_write_png(path, hw, h, n, half, hw * n)
             : ext && !strcasecmp(ext, ".bmp") ? stbi_write_bmp(path, hw, h, n, half)
             : stbi_write_jpg(path, hw, h, n, half, 90);
    free(path);
    free(half);
    return ok;
}

int gogo(const char *source, const char *destination, const char *left, const char *right, void *para,
         int nParam, int cutModify)
{
    int w, h, n;
    if (!source || !left || !right)
        return -1;
    char *src = unix_path(source);
    unsigned char *img = stbi_load(src, &w, &h, &n, 0);
    free(src);
    if (!img || w < 2) {
        stbi_image_free(img);
        return -1;
    }
    int ok = write_half(img, w, h, n, 0, w / 2, left) && write_half(img, w, h, n, w / 2, w - w / 2, right);
    stbi_image_free(img);
    return ok ? 0 : -1;
}
