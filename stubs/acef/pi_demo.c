/* Stand-in for an installed ACEF encoder plug-in (pi_<name>.dll in Preferences.CommonEncodingDir/<name>/),
 * the native library that EncodingSetupPlugin (NativeEncodingPlugin) loads and calls. Written from its delegates
 * and structs (PluginInfoIn, PluginInfoOut, ErrorMessage, EncodingData). Built with gcc as a shared
 * library; the win32 shim's GetProcAddress finds these exports under their stdcall-decorated names.
 * No dialogs: the dialog functions do the dialog's work on files in the plug-in's folder.
 *   pi_cfg.ini   the settings: position=contact|contactless (the encoder position PI_info reports) and
 *                ports=P1,P2,... (what PI_getPorts reports); PI_showSettingsDlg writes it (defaults
 *                when missing), every call reads it.
 *   ft_<n>.xml   format templates: PI_cfgFormatTemplateDlg("") creates ft_Template<N>.xml, with a file
 *                name it creates or edits that one (its revision goes up by one).
 *   pi_demo.log  one line per dialog, test and encode call. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#if defined(__i386__)
#define PI_API __attribute__((stdcall, visibility("default")))
#else
#define PI_API __attribute__((visibility("default")))
#endif

typedef int BOOL;
typedef struct { unsigned char StringFormat; const char *pszPluginPath; const char *pszConfigFile; void *ppFunctionTable;
                 const char *pszCEFVersion; void *hInstance; void *pParent; } PluginInfoIn;
typedef struct { int EncoderPosition; const char *pszDescription; BOOL bCanPrecode; BOOL bIsThreadSafe;
                 const char *pszPluginVersion; const char *pszNeedsCEFVersion; } PluginInfoOut;
typedef struct { const char *pszPortName; const char *pszErrorMsg; } ErrorMessage;
typedef struct { unsigned char EncodingMode; const char *pszPortName; const char *pszFormatTemplateFile;
                 const char *pszFullEncodingString; int iFieldCount; void *pFields; } EncodingData;

static char dir_[2048], cfg_[2400], ports_[1024], error_[512];
static int position_;

static void in_dir(char *out, size_t size, const char *name)
{
    snprintf(out, size, "%s/%s", dir_, name);
}

static void log_line(const char *what, const char *arg)
{
    char path[2300];
    in_dir(path, sizeof path, "pi_demo.log");
    FILE *f = fopen(path, "a");
    if (f) { fprintf(f, "%s %s\n", what, arg ? arg : ""); fclose(f); }
}

/* Reads pi_cfg.ini into position_ and ports_ ("P1\0P2\0\0"); defaults: contact, DEMO1 and DEMO2. */
static void read_settings(void)
{
    char line[1024], list[1024] = "DEMO1,DEMO2";
    position_ = 0;
    FILE *f = fopen(cfg_, "r");
    while (f && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!strncmp(line, "position=", 9)) position_ = !strcmp(line + 9, "contactless");
        if (!strncmp(line, "ports=", 6)) snprintf(list, sizeof list, "%s", line + 6);
    }
    if (f) fclose(f);
    memset(ports_, 0, sizeof ports_);
    size_t o = 0;
    for (char *p = strtok(list, ","); p && o + strlen(p) + 2 < sizeof ports_; p = strtok(NULL, ",")) {
        strcpy(ports_ + o, p);
        o += strlen(p) + 1;
    }
}

PI_API BOOL PI_info(const PluginInfoIn *in, PluginInfoOut *out)
{
    if (!in || !out || in->StringFormat != 1 || !in->pszPluginPath || !in->pszConfigFile) return 0;
    snprintf(dir_, sizeof dir_, "%s", in->pszPluginPath);
    for (char *c = dir_; *c; c++) if (*c == '\\') *c = '/';
    in_dir(cfg_, sizeof cfg_, in->pszConfigFile);
    read_settings();
    out->EncoderPosition = position_;
    out->pszDescription = position_ ? "Stand-in contactless encoder" : "Stand-in contact encoder";
    out->bCanPrecode = 0;
    out->bIsThreadSafe = 1;
    out->pszPluginVersion = "1.0.0.0";
    out->pszNeedsCEFVersion = "5.5.0.6";
    return 1;
}

PI_API const char *PI_getPorts(void)
{
    read_settings();
    return ports_;
}

PI_API void *PI_showSettingsDlg(void *parent)
{
    read_settings();
    FILE *f = fopen(cfg_, "w");
    if (!f) return NULL;
    fprintf(f, "position=%s\nports=", position_ ? "contactless" : "contact");
    for (const char *p = ports_; *p; p += strlen(p) + 1) fprintf(f, "%s%s", p == ports_ ? "" : ",", p);
    fprintf(f, "\n");
    fclose(f);
    log_line("settings", cfg_);
    return (void *)1;
}

static BOOL known_port(const char *port)
{
    read_settings();
    for (const char *p = ports_; port && *p; p += strlen(p) + 1) if (!strcmp(p, port)) return 1;
    snprintf(error_, sizeof error_, "Unknown encoder port '%s'.", port ? port : "");
    return 0;
}

PI_API void PI_showTestDlg(void *parent, const char *port)
{
    log_line(known_port(port) ? "test ok" : "test failed", port);
}

PI_API void PI_cfgFormatTemplateDlg(void *parent, const char *file)
{
    char name[256], path[2400], line[256];
    int revision = 0, n = 1;
    if (!file || !*file) {
        do { snprintf(name, sizeof name, "ft_Template%d.xml", n++); in_dir(path, sizeof path, name); } while (access(path, F_OK) == 0);
    } else {
        snprintf(name, sizeof name, "%s", strrchr(file, '/') ? strrchr(file, '/') + 1 : file);
        in_dir(path, sizeof path, name);
        FILE *f = fopen(path, "r");
        while (f && fgets(line, sizeof line, f)) {
            char *r = strstr(line, "revision=\"");
            if (r) revision = atoi(r + 10);
        }
        if (f) fclose(f);
    }
    FILE *f = fopen(path, "w");
    if (!f) return;
    fprintf(f, "<format_template encoder=\"%s\" revision=\"%d\">\n  <field name=\"UID\"/>\n</format_template>\n",
            position_ ? "contactless" : "contact", revision + 1);
    fclose(f);
    log_line("template", name);
}

PI_API BOOL PI_getLastError(ErrorMessage *message)
{
    if (!message || !error_[0]) return 0;
    message->pszErrorMsg = error_;
    return 1;
}

PI_API int PI_encode(EncodingData *data)
{
    if (!data || !known_port(data->pszPortName)) return 1;
    log_line("encode", data->pszFullEncodingString);
    return 0;
}

PI_API void PI_unload(void)
{
    error_[0] = 0;
}

PI_API void PI_uninstall(void)
{
    unlink(cfg_);
}
