/*
 * Stand-in for the native host plug-in (OctanePlugin.mcx) and its render engine.
 *
 * This is not the engine. It exports the functions that OctaneUI.dll calls through the
 * DllImports in src/OctanePlugin.cs, with the same C layouts, and keeps a small scene in memory:
 * a started flag, two devices, nodes with pins and attributes, a root graph, the application
 * preferences, a render target, a few render passes and cameras. A scene update "renders": the
 * samples per pixel rise in steps to the kernel's maximum and the new-image callback fires at
 * each step; without a render target the render-failure callback fires instead. Once an
 * image is rendered, choosing other tonemapped passes fires the new-image callback once. The images
 * are small RGBA test patterns made from the pass and the samples.
 *
 * Built with: gcc -shared -fPIC -o OctanePlugin.mcx OctanePlugin.c
 *
 * Enum values below are those of the C# enums (NodeType, NodePinType, PinId, AttributeId,
 * RenderPassId, TonemapType, ImageType) in src/.
 */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* NodeType */
#define NT_GEO_MESH 1
#define NT_FLOAT 6
#define NT_INT 9
#define NT_BOOL 11
#define NT_CAM_THINLENS 13
#define NT_IMAGER_CAMERA 15
#define NT_KERN_DIRECTLIGHTING 24
#define NT_KERN_PATHTRACING 25
#define NT_TEX_FLOAT 31
#define NT_TEX_RGB 33
#define NT_TEX_IMAGE 34
#define NT_LOCAL_APP_PREFS 55
#define NT_RENDERTARGET 56
#define NT_ENUM 57
#define NT_RENDER_PASSES 86

/* NodePinType */
#define PT_BOOL 1
#define PT_FLOAT 2
#define PT_INT 3
#define PT_TEXTURE 5
#define PT_CAMERA 8
#define PT_IMAGER 10
#define PT_KERNEL 11
#define PT_ENUM 16
#define PT_RENDER_PASSES 24

/* PinId */
#define P_UNKNOWN 0
#define P_ALPHA_CHANNEL 2
#define P_AUTOFOCUS 10
#define P_CAMERA 17
#define P_DITHERING 36
#define P_EXPOSURE 43
#define P_GI_MODE 58
#define P_IMAGER 75
#define P_KERNEL 85
#define P_MAX_SAMPLES 102
#define P_RAY_EPSILON 136
#define P_RENDER_PASS_DIFFUSE_DIRECT 141
#define P_RENDER_PASS_EMIT 143
#define P_RENDER_PASSES 145
#define P_RENDER_PASS_Z_DEPTH 164
#define P_WHITE_BALANCE 217

/* AttributeId */
#define A_ALLOW_STATISTICS_COLLECTION 10
#define A_FILENAME 34
#define A_POLY_VERTEX_INDICES 110
#define A_VALUE 171
#define A_VERTICES 176

/* AttributeType */
#define AT_BOOL 1
#define AT_INT 2
#define AT_FLOAT 6
#define AT_FLOAT3 8
#define AT_STRING 10
#define AT_FILENAME 11

/* RenderPassId */
#define RENDER_PASS_BEAUTY 0
#define RENDER_PASS_EMIT 1
#define RENDER_PASS_DIFFUSE_DIRECT 3
#define RENDER_PASS_Z_DEPTH 100003

/* TonemapType and ImageType */
#define LDR_TONEMAP 0
#define HDR_TONEMAP_LINEAR 2
#define IMAGE_TYPE_LDR_RGBA 0
#define IMAGE_TYPE_HDR_RGBA 2

#define IMAGE_WIDTH 16
#define IMAGE_HEIGHT 8
#define ROW_PADDING 8

/* ---- C layouts of the structs in src/OctanePlugin.cs ---- */

typedef struct { void *mData; size_t mSize; } ApiArray;

typedef struct
{
    int mType;
    bool mIsLinear;
    uint32_t mSizeX, mSizeY, mPitch;
    void *mBuffer;
    int mRenderPassId;
    float mBlendedSamplesPerPixel, mCalculatedSamplesPerPixel, mMaxSamplesPerPixel;
    float mSamplesPerSecond, mRenderTime;
    uint64_t mChangeLevel;
    int mSubSampling;
    bool mHasAlpha, mPremultipliedAlpha, mKeepEnvironment;
    void *mPrivate;
} ApiRenderImage;

typedef struct
{
    int mRenderPassId;
    float mCalculatedSamplesPerPixel, mBlendedSamplesPerPixel, mMaxSamplesPerPixel;
    float mSamplesPerSecond, mRenderTime;
} ApiRenderPassStats;

typedef struct { bool mDefaultValue; } ApiBoolPinInfo;

typedef struct
{
    unsigned char mDimCount;
    struct { const char *mName; int mMinValue, mMaxValue, mSliderMinValue, mSliderMaxValue; float mSliderStep; } mDimInfo[3];
    int mDefaultValue[3];
    bool mUseSliders, mAllowLog, mDefaultIsLog;
} ApiIntPinInfo;

typedef struct
{
    unsigned char mDimCount;
    struct { const char *mName; float mMinValue, mMaxValue, mSliderMinValue, mSliderMaxValue, mSliderStep; } mDimInfo[3];
    float mDefaultValue[3];
    bool mUseSliders, mAllowLog, mDefaultIsLog, mUseAspectRatio;
} ApiFloatPinInfo;

typedef struct { int mValue; const char *mLabel; } ApiEnumValue;

typedef struct { const ApiEnumValue *mValues; uint32_t mValueCount; int mDefaultValue; } ApiEnumPinInfo;

typedef struct
{
    float mMinValue, mMaxValue, mSliderMinValue, mSliderMaxValue;
    float mDefaultValue[3];
    bool mUsesSpectrum, mUseAlphaUi;
} ApiTexturePinInfo;

typedef struct
{
    int mId, mType;
    const char *mStaticName, *mStaticLabel, *mDescription, *mGroupName;
    uint32_t mPinColour;
    int mDefaultNodeType;
    uint32_t mMinVersion, mEndVersion;
    const void *mBoolInfo, *mFloatInfo, *mIntInfo, *mEnumInfo, *mTexInfo, *mTransformInfo, *mStringInfo;
} ApiNodePinInfo;

typedef struct
{
    int mId, mType;
    bool mIsArray;
    const char *mDescription;
    int mDefaultInts[4];
    float mDefaultFloats[4];
    const char *mDefaultString;
    uint32_t mMinVersion, mEndVersion;
} ApiAttributeInfo;

/* ---- pin and attribute descriptions of the node types this stand-in knows ---- */

#define ALL_VERSIONS 0, 0xffffffffu

static const ApiBoolPinInfo BoolOff = { false };
static const ApiBoolPinInfo BoolOn = { true };
static const ApiIntPinInfo MaxSamplesInfo = { 1, { { "Samples", 1, 16000, 1, 16000, 1 } }, { 16, 0, 0 }, true, true, true };
static const ApiFloatPinInfo EpsilonInfo = { 1, { { "Epsilon", 0, 1, 0, 0.1f, 0.0001f } }, { 0.0001f, 0, 0 }, true, false, false, false };
static const ApiFloatPinInfo ExposureInfo = { 1, { { "Exposure", 0, 4096, 0, 4, 0.01f } }, { 1, 0, 0 }, true, false, false, false };
static const ApiEnumValue GiModes[] = { { 0, "None" }, { 1, "Ambient occlusion" }, { 2, "Diffuse" } };
static const ApiEnumPinInfo GiModeInfo = { GiModes, 3, 2 };
static const ApiTexturePinInfo WhiteInfo = { 0, 1, 0, 1, { 1, 1, 1 }, false, false };

#define PIN(id, type, label, def, kind, info) \
    { id, type, #id, label, NULL, NULL, 0, def, ALL_VERSIONS, \
      kind == 'b' ? (const void *)info : NULL, kind == 'f' ? (const void *)info : NULL, \
      kind == 'i' ? (const void *)info : NULL, kind == 'e' ? (const void *)info : NULL, \
      kind == 't' ? (const void *)info : NULL, NULL, NULL }

static const ApiNodePinInfo RenderTargetPins[] = {
    PIN(P_CAMERA, PT_CAMERA, "Camera", NT_CAM_THINLENS, 0, NULL),
    PIN(P_KERNEL, PT_KERNEL, "Kernel", NT_KERN_DIRECTLIGHTING, 0, NULL),
    PIN(P_IMAGER, PT_IMAGER, "Imager", NT_IMAGER_CAMERA, 0, NULL),
    PIN(P_RENDER_PASSES, PT_RENDER_PASSES, "Render passes", NT_RENDER_PASSES, 0, NULL),
};
static const ApiNodePinInfo CameraPins[] = {
    PIN(P_AUTOFOCUS, PT_BOOL, "Auto-focus", NT_BOOL, 'b', &BoolOff),
};
static const ApiNodePinInfo KernelPins[] = {
    PIN(P_MAX_SAMPLES, PT_INT, "Max. samples", NT_INT, 'i', &MaxSamplesInfo),
    PIN(P_ALPHA_CHANNEL, PT_BOOL, "Alpha channel", NT_BOOL, 'b', &BoolOff),
    PIN(P_RAY_EPSILON, PT_FLOAT, "Ray epsilon", NT_FLOAT, 'f', &EpsilonInfo),
    PIN(P_GI_MODE, PT_ENUM, "GI mode", NT_ENUM, 'e', &GiModeInfo),
};
static const ApiNodePinInfo ImagerPins[] = {
    PIN(P_EXPOSURE, PT_FLOAT, "Exposure", NT_FLOAT, 'f', &ExposureInfo),
    PIN(P_WHITE_BALANCE, PT_TEXTURE, "White point", NT_TEX_RGB, 't', &WhiteInfo),
    PIN(P_DITHERING, PT_BOOL, "Dithering", NT_BOOL, 'b', &BoolOn),
};
static const ApiNodePinInfo RenderPassesPins[] = {
    PIN(P_RENDER_PASS_EMIT, PT_BOOL, "Emitters", NT_BOOL, 'b', &BoolOff),
    PIN(P_RENDER_PASS_DIFFUSE_DIRECT, PT_BOOL, "Diffuse direct", NT_BOOL, 'b', &BoolOff),
    PIN(P_RENDER_PASS_Z_DEPTH, PT_BOOL, "Z-depth", NT_BOOL, 'b', &BoolOff),
};

#define ATTR(id, type, isArray) { id, type, isArray, NULL, { 0 }, { 0 }, NULL, ALL_VERSIONS }

static const ApiAttributeInfo BoolAttrs[] = { ATTR(A_VALUE, AT_BOOL, false) };
static const ApiAttributeInfo IntAttrs[] = { ATTR(A_VALUE, AT_INT, false) };
static const ApiAttributeInfo FloatAttrs[] = { ATTR(A_VALUE, AT_FLOAT, false) };
static const ApiAttributeInfo RgbAttrs[] = { ATTR(A_VALUE, AT_FLOAT3, false) };
static const ApiAttributeInfo ImageAttrs[] = { ATTR(A_FILENAME, AT_FILENAME, false) };
static const ApiAttributeInfo MeshAttrs[] = { ATTR(A_VERTICES, AT_FLOAT3, true), ATTR(A_POLY_VERTEX_INDICES, AT_INT, true) };
static const ApiAttributeInfo PrefsAttrs[] = { ATTR(A_ALLOW_STATISTICS_COLLECTION, AT_BOOL, false) };

typedef struct
{
    int type;
    const char *name;
    const ApiNodePinInfo *pins;
    uint32_t pinCount;
    const ApiAttributeInfo *attrs;
    uint32_t attrCount;
} NodeTypeInfo;

#define COUNT(a) (uint32_t)(sizeof(a) / sizeof(a[0]))

static const NodeTypeInfo NodeTypes[] = {
    { NT_RENDERTARGET, "Render target", RenderTargetPins, COUNT(RenderTargetPins), NULL, 0 },
    { NT_CAM_THINLENS, "Thin lens camera", CameraPins, COUNT(CameraPins), NULL, 0 },
    { NT_KERN_DIRECTLIGHTING, "Direct lighting kernel", KernelPins, COUNT(KernelPins), NULL, 0 },
    { NT_KERN_PATHTRACING, "Path tracing kernel", KernelPins, 2, NULL, 0 },
    { NT_IMAGER_CAMERA, "Camera imager", ImagerPins, COUNT(ImagerPins), NULL, 0 },
    { NT_RENDER_PASSES, "Render passes", RenderPassesPins, COUNT(RenderPassesPins), NULL, 0 },
    { NT_BOOL, "Bool value", NULL, 0, BoolAttrs, 1 },
    { NT_INT, "Int value", NULL, 0, IntAttrs, 1 },
    { NT_ENUM, "Enum value", NULL, 0, IntAttrs, 1 },
    { NT_FLOAT, "Float value", NULL, 0, FloatAttrs, 1 },
    { NT_TEX_FLOAT, "Float texture", NULL, 0, FloatAttrs, 1 },
    { NT_TEX_RGB, "RGB color", NULL, 0, RgbAttrs, 1 },
    { NT_TEX_IMAGE, "Image texture", NULL, 0, ImageAttrs, 1 },
    { NT_GEO_MESH, "Mesh", NULL, 0, MeshAttrs, COUNT(MeshAttrs) },
    { NT_LOCAL_APP_PREFS, "Application preferences", NULL, 0, PrefsAttrs, COUNT(PrefsAttrs) },
};

static const NodeTypeInfo *TypeInfo(int type)
{
    for (uint32_t i = 0; i < COUNT(NodeTypes); i++)
        if (NodeTypes[i].type == type)
            return &NodeTypes[i];
    return NULL;
}

/* ---- items ---- */

#define MAX_ATTRS 8

typedef struct
{
    int id;
    int ints[4];
    float floats[12];
    char *string;
    void *array;
    size_t count;
} Attr;

typedef struct Item
{
    bool isGraph;
    int type;
    char *name;
    const NodeTypeInfo *info;
    struct Item **inputs;       /* one input node per static pin */
    Attr attrs[MAX_ATTRS];
    int attrCount;
    struct Item *next;          /* every live item, for the memory statistics */
} Item;

static Item *Items;

static Item *NewItem(bool isGraph, int type, const char *name)
{
    Item *item = calloc(1, sizeof(Item));
    item->isGraph = isGraph;
    item->type = type;
    item->info = isGraph ? NULL : TypeInfo(type);
    item->name = strdup(name ? name : (item->info ? item->info->name : "Node"));
    if (item->info && item->info->pinCount)
        item->inputs = calloc(item->info->pinCount, sizeof(Item *));
    item->next = Items;
    Items = item;
    return item;
}

static Attr *FindAttr(Item *item, int id, bool create)
{
    for (int i = 0; i < item->attrCount; i++)
        if (item->attrs[i].id == id)
            return &item->attrs[i];
    if (!create || item->attrCount == MAX_ATTRS)
        return NULL;
    Attr *attr = &item->attrs[item->attrCount++];
    memset(attr, 0, sizeof(Attr));
    attr->id = id;
    return attr;
}

static int PinIndex(Item *node, int pinId)
{
    if (!node->info)
        return -1;
    for (uint32_t i = 0; i < node->info->pinCount; i++)
        if (node->info->pins[i].mId == pinId)
            return (int)i;
    return -1;
}

static void ConfigureEmptyPins(Item *node);

static Item *CreateNode(int type, bool configurePins)
{
    Item *node = NewItem(false, type, NULL);
    if (configurePins)
        ConfigureEmptyPins(node);
    return node;
}

/* A new input node takes the pin's default value. */
static Item *CreateInput(Item *node, uint32_t ix, int type)
{
    const ApiNodePinInfo *pin = &node->info->pins[ix];
    Item *input = CreateNode(type, true);
    Attr *value = FindAttr(input, A_VALUE, true);
    if (pin->mBoolInfo)
        value->ints[0] = ((const ApiBoolPinInfo *)pin->mBoolInfo)->mDefaultValue;
    if (pin->mIntInfo)
        memcpy(value->ints, ((const ApiIntPinInfo *)pin->mIntInfo)->mDefaultValue, 3 * sizeof(int));
    if (pin->mEnumInfo)
        value->ints[0] = ((const ApiEnumPinInfo *)pin->mEnumInfo)->mDefaultValue;
    if (pin->mFloatInfo)
        memcpy(value->floats, ((const ApiFloatPinInfo *)pin->mFloatInfo)->mDefaultValue, 3 * sizeof(float));
    if (pin->mTexInfo)
        memcpy(value->floats, ((const ApiTexturePinInfo *)pin->mTexInfo)->mDefaultValue, 3 * sizeof(float));
    node->inputs[ix] = input;
    return input;
}

static void ConfigureEmptyPins(Item *node)
{
    for (uint32_t i = 0; node->info && i < node->info->pinCount; i++)
        if (!node->inputs[i])
            CreateInput(node, i, node->info->pins[i].mDefaultNodeType);
}

static Item *RenderTarget;

static void DestroyItem(Item *item)
{
    if (!item)
        return;
    for (uint32_t i = 0; item->info && i < item->info->pinCount; i++)
        DestroyItem(item->inputs[i]);
    for (Item **p = &Items; *p; p = &(*p)->next)
        if (*p == item)
        {
            *p = item->next;
            break;
        }
    if (RenderTarget == item)
        RenderTarget = NULL;
    for (int i = 0; i < item->attrCount; i++)
    {
        free(item->attrs[i].string);
        free(item->attrs[i].array);
    }
    free(item->inputs);
    free(item->name);
    free(item);
}

static Item *CopyTree(Item *source)
{
    Item *copy = NewItem(source->isGraph, source->type, source->name);
    memcpy(copy->attrs, source->attrs, sizeof(copy->attrs));
    copy->attrCount = source->attrCount;
    for (int i = 0; i < copy->attrCount; i++)
    {
        Attr *attr = &copy->attrs[i];
        attr->string = attr->string ? strdup(attr->string) : NULL;
        if (attr->array)
        {
            void *array = malloc(attr->count);
            memcpy(array, attr->array, attr->count);
            attr->array = array;
        }
    }
    for (uint32_t i = 0; copy->info && i < copy->info->pinCount; i++)
        copy->inputs[i] = source->inputs[i] ? CopyTree(source->inputs[i]) : NULL;
    return copy;
}

/* ---- engine state ---- */

static bool Started;
static Item *RootGraph;
static Item *Preferences;

typedef struct { const char *name; int computeModel; int active; int usesPriority; } Device;
static Device Devices[] = { { "Stand-in GPU 0", 35, 1, 1 }, { "Stand-in GPU 1", 52, 1, 0 } };
static int Priority;

typedef struct { int id; const char *name; const char *shortName; int pinId; } RenderPass;
static const RenderPass Passes[] = {
    { RENDER_PASS_BEAUTY, "Beauty", "Beauty", P_UNKNOWN },
    { RENDER_PASS_EMIT, "Emitters", "Emit", P_RENDER_PASS_EMIT },
    { RENDER_PASS_DIFFUSE_DIRECT, "Diffuse direct", "DifDir", P_RENDER_PASS_DIFFUSE_DIRECT },
    { RENDER_PASS_Z_DEPTH, "Z-depth", "Z", P_RENDER_PASS_Z_DEPTH },
};
static int PassIds[COUNT(Passes)];
static int TonemapPasses[COUNT(Passes)] = { RENDER_PASS_BEAUTY };
static size_t TonemapPassCount = 1;

static const char *Cameras[] = { "Camera", "Top", "Front" };
static char CurrentCamera[64] = "Camera";

static bool SceneChanged, TimeChanged;
static float Samples, MaxSamples = 16;
static uint64_t ChangeLevel;

typedef void (*Callback)(void *userData);
static Callback NewImageCallback, FailureCallback;
static void *NewImageUserData, *FailureUserData;

static const RenderPass *FindPass(int id)
{
    for (uint32_t i = 0; i < COUNT(Passes); i++)
        if (Passes[i].id == id)
            return &Passes[i];
    return NULL;
}

/* A test pattern: a gradient across the image, tinted by the pass, brighter with the samples. */
static void MakeImage(ApiRenderImage *image, int passId, int tonemapType)
{
    bool hdr = tonemapType != LDR_TONEMAP;
    uint32_t bytesPerPixel = hdr ? 16 : 4;
    memset(image, 0, sizeof(*image));
    image->mType = hdr ? IMAGE_TYPE_HDR_RGBA : IMAGE_TYPE_LDR_RGBA;
    image->mIsLinear = tonemapType == HDR_TONEMAP_LINEAR;
    image->mSizeX = IMAGE_WIDTH;
    image->mSizeY = IMAGE_HEIGHT;
    image->mPitch = IMAGE_WIDTH * bytesPerPixel + ROW_PADDING;
    image->mBuffer = calloc(image->mPitch, IMAGE_HEIGHT);
    image->mRenderPassId = passId;
    image->mCalculatedSamplesPerPixel = image->mBlendedSamplesPerPixel = Samples;
    image->mMaxSamplesPerPixel = MaxSamples;
    image->mSamplesPerSecond = Samples;
    image->mRenderTime = 1;
    image->mChangeLevel = ChangeLevel;
    image->mHasAlpha = true;
    float level = Samples / MaxSamples;
    for (uint32_t y = 0; y < IMAGE_HEIGHT; y++)
        for (uint32_t x = 0; x < IMAGE_WIDTH; x++)
        {
            float rgba[4] = { level * x / (IMAGE_WIDTH - 1), level * y / (IMAGE_HEIGHT - 1), level * (passId % 7) / 6.0f, 1 };
            unsigned char *pixel = (unsigned char *)image->mBuffer + y * image->mPitch + x * bytesPerPixel;
            for (int c = 0; c < 4; c++)
            {
                if (hdr)
                    memcpy(pixel + c * 4, &rgba[c], 4);
                else
                    pixel[c] = (unsigned char)(rgba[c] * 255 + 0.5f);
            }
        }
}

/* ---- modes ---- */

bool ApiMode_Shared_Start(const char *pluginType, int runDispatchLoop, const char **errorMessage)
{
    (void)pluginType;
    (void)runDispatchLoop;
    if (Started)
    {
        *errorMessage = "The render engine is already started.";
        return false;
    }
    Started = true;
    if (!RootGraph)
    {
        for (uint32_t i = 0; i < COUNT(Passes); i++)
            PassIds[i] = Passes[i].id;
        RootGraph = NewItem(true, 0, "Root graph");
        Preferences = CreateNode(NT_LOCAL_APP_PREFS, true);
    }
    *errorMessage = NULL;
    return true;
}

bool ApiMode_Shared_IsStarted(void) { return Started; }

void ApiMode_Shared_Exit(void) { Started = false; }

/* ---- log ---- */

void ApiLogManager_Log(const char *text) { fprintf(stderr, "[OctanePlugin] %s\n", text); }

/* ---- project ---- */

void *ApiProjectManager_RootNodeGraph(void) { return RootGraph; }

void *ApiProjectManager_ApplicationPreferences(void) { return Preferences; }

/* ---- items ---- */

void ApiItem_Destroy(Item *item) { DestroyItem(item); }

const char *ApiItem_Name(Item *item) { return item->name; }

void *ApiItem_ToNode(Item *item) { return item->isGraph ? NULL : item; }

uint32_t ApiItem_AttrCount(Item *item) { return item->info ? item->info->attrCount : 0; }

#define SCALAR_ACCESS(Name, type, field) \
    void ApiItem_Set##Name(Item *item, int id, type value, int evaluate) \
    { (void)evaluate; FindAttr(item, id, true)->field[0] = value; } \
    void ApiItem_Get##Name(Item *item, int id, type *value) \
    { Attr *attr = FindAttr(item, id, false); *value = attr ? (type)attr->field[0] : 0; }

SCALAR_ACCESS(Bool, int, ints)
SCALAR_ACCESS(Int, int, ints)
SCALAR_ACCESS(Float, float, floats)

#define VECTOR_ACCESS(Name, type, field, n) \
    void ApiItem_Set##Name(Item *item, int id, const type *value, int evaluate) \
    { (void)evaluate; memcpy(FindAttr(item, id, true)->field, value, n * sizeof(type)); } \
    void ApiItem_Get##Name(Item *item, int id, type *value) \
    { Attr *attr = FindAttr(item, id, false); if (attr) memcpy(value, attr->field, n * sizeof(type)); else memset(value, 0, n * sizeof(type)); }

VECTOR_ACCESS(Float3, float, floats, 3)

void ApiItem_SetString(Item *item, int id, const char *value, int evaluate)
{
    (void)evaluate;
    Attr *attr = FindAttr(item, id, true);
    free(attr->string);
    attr->string = strdup(value ? value : "");
}

void ApiItem_GetString(Item *item, int id, const char **value)
{
    Attr *attr = FindAttr(item, id, false);
    *value = attr ? attr->string : NULL;
}

static void SetArray(Item *item, int id, const void *data, size_t bytes)
{
    Attr *attr = FindAttr(item, id, true);
    free(attr->array);
    attr->array = malloc(bytes ? bytes : 1);
    memcpy(attr->array, data, bytes);
    attr->count = bytes;
}

void ApiItem_SetIntArray(Item *item, int id, const int *arr, size_t size, int evaluate)
{
    (void)evaluate;
    SetArray(item, id, arr, size * sizeof(int));
}

void ApiItem_SetFloat3Array(Item *item, int id, const float *arr, size_t size, int evaluate)
{
    (void)evaluate;
    SetArray(item, id, arr, size * 3 * sizeof(float));
}

/* ---- nodes ---- */

void *ApiNode_Create(int type, Item *ownerGraph, int configurePins)
{
    return ownerGraph ? CreateNode(type, configurePins) : NULL;
}

int ApiNode_Type(Item *node) { return node->type; }

void ApiNode_ConfigureEmptyPins(Item *node) { ConfigureEmptyPins(node); }

uint32_t ApiNode_PinCount(Item *node) { return node->info ? node->info->pinCount : 0; }

uint32_t ApiNode_StaticPinCount(Item *node) { return ApiNode_PinCount(node); }

int ApiNode_PinTypeIx(Item *node, uint32_t index)
{
    return index < ApiNode_PinCount(node) ? node->info->pins[index].mType : 0;
}

const ApiNodePinInfo *ApiNode_PinInfoIx(Item *node, uint32_t index)
{
    return index < ApiNode_PinCount(node) ? &node->info->pins[index] : NULL;
}

void *ApiNode_InputNodeIx(Item *node, uint32_t index)
{
    return index < ApiNode_PinCount(node) ? node->inputs[index] : NULL;
}

void *ApiNode_InputNode(Item *node, int pinId)
{
    int ix = PinIndex(node, pinId);
    return ix < 0 ? NULL : node->inputs[ix];
}

void *ApiNode_CreateInternalIx(Item *node, uint32_t index, int type, int configurePins, int evaluate)
{
    (void)configurePins;
    (void)evaluate;
    if (index >= ApiNode_PinCount(node))
        return NULL;
    DestroyItem(node->inputs[index]);
    node->inputs[index] = NULL;
    return CreateInput(node, index, type);
}

/* Pin values live in the A_VALUE attribute of the pin's input node. */
static Attr *PinValue(Item *node, int pinId)
{
    int ix = PinIndex(node, pinId);
    if (ix < 0)
        return NULL;
    if (!node->inputs[ix])
        CreateInput(node, ix, node->info->pins[ix].mDefaultNodeType);
    return FindAttr(node->inputs[ix], A_VALUE, true);
}

void ApiNode_GetPinBool(Item *node, int pinId, int *value)
{
    Attr *attr = PinValue(node, pinId);
    *value = attr ? attr->ints[0] : 0;
}

void ApiNode_SetPinBool(Item *node, int pinId, int value, int evaluate)
{
    (void)evaluate;
    Attr *attr = PinValue(node, pinId);
    if (attr)
        attr->ints[0] = value;
}

void *ApiNodeGraph_CopyItemTree(Item *graph, Item *rootItem)
{
    (void)graph;
    return CopyTree(rootItem);
}

/* ---- info ---- */

const ApiNodePinInfo *ApiInfo_NodePinInfo(int type, uint32_t pinIx)
{
    const NodeTypeInfo *info = TypeInfo(type);
    return info && pinIx < info->pinCount ? &info->pins[pinIx] : NULL;
}

const ApiAttributeInfo *ApiInfo_AttributeInfo(int type, uint32_t attrIx)
{
    const NodeTypeInfo *info = TypeInfo(type);
    return info && attrIx < info->attrCount ? &info->attrs[attrIx] : NULL;
}

const char *ApiInfo_GetAttributeName(int id)
{
    switch (id)
    {
    case A_ALLOW_STATISTICS_COLLECTION: return "allowStatisticsCollection";
    case A_FILENAME: return "filename";
    case A_POLY_VERTEX_INDICES: return "polyVertexIndices";
    case A_VALUE: return "value";
    case A_VERTICES: return "vertices";
    default: return NULL;
    }
}

void ApiInfo_GetCompatibleTypes(int outType, const int **compatGraphs, size_t *compatGraphsSize,
    const int **compatNodes, size_t *compatNodesSize)
{
    static const int kernels[] = { NT_KERN_DIRECTLIGHTING, NT_KERN_PATHTRACING };
    static const int textures[] = { NT_TEX_RGB, NT_TEX_FLOAT, NT_TEX_IMAGE };
    static const int imagers[] = { NT_IMAGER_CAMERA };
    static const int passes[] = { NT_RENDER_PASSES };
    *compatGraphs = NULL;
    *compatGraphsSize = 0;
    switch (outType)
    {
    case PT_KERNEL: *compatNodes = kernels; *compatNodesSize = COUNT(kernels); break;
    case PT_TEXTURE: *compatNodes = textures; *compatNodesSize = COUNT(textures); break;
    case PT_IMAGER: *compatNodes = imagers; *compatNodesSize = COUNT(imagers); break;
    case PT_RENDER_PASSES: *compatNodes = passes; *compatNodesSize = COUNT(passes); break;
    default: *compatNodes = NULL; *compatNodesSize = 0; break;
    }
}

const int *ApiInfo_GetAllRenderPassIds(size_t *length)
{
    *length = COUNT(Passes);
    return PassIds;
}

const char *ApiInfo_RenderPassName(int id)
{
    const RenderPass *pass = FindPass(id);
    return pass ? pass->name : NULL;
}

const char *ApiInfo_RenderPassShortName(int id)
{
    const RenderPass *pass = FindPass(id);
    return pass ? pass->shortName : NULL;
}

int ApiInfo_RenderPassIdToPinId(int id)
{
    const RenderPass *pass = FindPass(id);
    return pass ? pass->pinId : P_UNKNOWN;
}

/* ---- change manager: a scene update renders in steps up to the kernel's maximum ---- */

void ApiChangeManager_Update(void)
{
    if (!RenderTarget)
    {
        if (FailureCallback)
            FailureCallback(FailureUserData);
        return;
    }
    Item *kernel = ApiNode_InputNode(RenderTarget, P_KERNEL);
    Attr *max = kernel ? PinValue(kernel, P_MAX_SAMPLES) : NULL;
    MaxSamples = max && max->ints[0] > 0 ? (float)max->ints[0] : 16;
    float step = MaxSamples / 4 < 1 ? 1 : MaxSamples / 4;
    while (Samples < MaxSamples)
    {
        Samples = Samples + step > MaxSamples ? MaxSamples : Samples + step;
        ChangeLevel++;
        if (NewImageCallback)
            NewImageCallback(NewImageUserData);
    }
}

/* ---- render engine ---- */

bool ApiRenderEngine_SetRenderTargetNode(Item *node)
{
    RenderTarget = node;
    Samples = 0;
    return true;
}

void *ApiRenderEngine_GetRenderTargetNode(void) { return RenderTarget; }

bool ApiRenderEngine_SetAsyncTonemapRenderPasses(const ApiArray *passes)
{
    if (passes->mSize > COUNT(Passes))
        return false;
    memcpy(TonemapPasses, passes->mData, passes->mSize * sizeof(int));
    TonemapPassCount = passes->mSize;
    if (Samples > 0 && NewImageCallback)
        NewImageCallback(NewImageUserData);
    return true;
}

void ApiRenderEngine_SetOnNewImageAvailableCallback(Callback callback, void *userData)
{
    NewImageCallback = callback;
    NewImageUserData = userData;
}

void ApiRenderEngine_SetOnRenderFailureCallback(Callback callback, void *userData)
{
    FailureCallback = callback;
    FailureUserData = userData;
}

bool ApiRenderEngine_GetAndLockAllRenderImages(ApiArray *images)
{
    if (Samples <= 0)
        return false;
    ApiRenderImage *array = calloc(TonemapPassCount, sizeof(ApiRenderImage));
    for (size_t i = 0; i < TonemapPassCount; i++)
        MakeImage(&array[i], TonemapPasses[i], LDR_TONEMAP);
    images->mData = array;
    images->mSize = TonemapPassCount;
    return true;
}

void ApiRenderEngine_UnlockRenderImages(void) { }

void ApiRenderEngine_FreeRenderImages(ApiArray *images)
{
    ApiRenderImage *array = images->mData;
    for (size_t i = 0; array && i < images->mSize; i++)
        free(array[i].mBuffer);
    free(array);
    images->mData = NULL;
    images->mSize = 0;
}

bool ApiRenderEngine_SynchronousTonemap(int passId, int type, ApiRenderImage *image)
{
    if (Samples <= 0 || !FindPass(passId))
        return false;
    MakeImage(image, passId, type);
    return true;
}

void ApiRenderEngine_FreeRenderImage(ApiRenderImage *image)
{
    free(image->mBuffer);
    image->mBuffer = NULL;
}

void ApiRenderEngine_GetAllRenderPassesStatistics(uint32_t size[2], uint64_t *changeLevel, ApiArray *stats)
{
    ApiRenderPassStats *array = calloc(COUNT(Passes), sizeof(ApiRenderPassStats));
    for (uint32_t i = 0; i < COUNT(Passes); i++)
    {
        array[i].mRenderPassId = Passes[i].id;
        array[i].mCalculatedSamplesPerPixel = array[i].mBlendedSamplesPerPixel = Samples;
        array[i].mMaxSamplesPerPixel = MaxSamples;
        array[i].mSamplesPerSecond = Samples;
        array[i].mRenderTime = 1;
    }
    size[0] = IMAGE_WIDTH;
    size[1] = IMAGE_HEIGHT;
    *changeLevel = ChangeLevel;
    stats->mData = array;
    stats->mSize = COUNT(Passes);
}

void ApiRenderEngine_FreeRenderPassStatistics(ApiArray *stats)
{
    free(stats->mData);
    stats->mData = NULL;
    stats->mSize = 0;
}

void ApiRenderEngine_StopRendering(void) { Samples = 0; }

/* Used memory is what the mesh arrays hold; triangles are the vertex indices over three. */
void ApiRenderEngine_GetMemoryUsage(uint64_t *usedMem, uint64_t *freeMem, uint64_t *totalMem, uint32_t *triCount,
    uint32_t *displTriangleCount, uint32_t *hairCount, uint32_t *meshCount)
{
    uint64_t used = 0;
    uint32_t triangles = 0, meshes = 0;
    for (Item *item = Items; item; item = item->next)
    {
        if (item->isGraph || item->type != NT_GEO_MESH)
            continue;
        meshes++;
        for (int i = 0; i < item->attrCount; i++)
        {
            used += item->attrs[i].count;
            if (item->attrs[i].id == A_POLY_VERTEX_INDICES)
                triangles += (uint32_t)(item->attrs[i].count / sizeof(int) / 3);
        }
    }
    *totalMem = 4ull << 30;
    *usedMem = used;
    *freeMem = *totalMem - used;
    *triCount = triangles;
    *displTriangleCount = 0;
    *hairCount = 0;
    *meshCount = meshes;
}

uint32_t ApiRenderEngine_GetDeviceCount(void) { return COUNT(Devices); }

int ApiRenderEngine_GetDeviceComputeModel(uint32_t index) { return Devices[index].computeModel; }

const char *ApiRenderEngine_GetDeviceName(uint32_t index) { return Devices[index].name; }

bool ApiRenderEngine_GetRenderDeviceActivity(uint32_t index) { return Devices[index].active; }

void ApiRenderEngine_SetRenderDeviceActivity(uint32_t index, int active) { Devices[index].active = active; }

bool ApiRenderEngine_DeviceUsesPriority(uint32_t index) { return Devices[index].usesPriority; }

void ApiRenderEngine_SetDeviceUsingPriority(uint32_t index, int usePriority) { Devices[index].usesPriority = usePriority; }

int ApiRenderEngine_RenderPriority(void) { return Priority; }

void ApiRenderEngine_SetRenderPriority(int priority) { Priority = priority; }

void ApiRenderEngine_SaveRenderDeviceConfig(void) { }

/* ---- plug-in ---- */

void Plugin_RenderWindowOpened(void) { SceneChanged = true; }

void Plugin_RenderWindowClosed(void) { }

bool Plugin_HasChanges(void) { return SceneChanged || TimeChanged; }

/* A time change alone leaves nothing to apply: the scene in this stand-in does not move. */
bool Plugin_ApplyChanges(void)
{
    bool applied = SceneChanged;
    if (applied)
        Samples = 0;
    SceneChanged = TimeChanged = false;
    return applied;
}

void Plugin_UpdateInProgress(int isInProgress) { (void)isInProgress; }

void Plugin_RenderTargetChanged(void) { SceneChanged = true; }

void Plugin_SetTime(int tick, int isContinuePlaying)
{
    (void)tick;
    (void)isContinuePlaying;
    TimeChanged = true;
}

void Plugin_SetAnimationMode(int mode) { (void)mode; }

int Plugin_GetCameraNames(const char **names, int count)
{
    for (int i = 0; names && i < count && i < (int)COUNT(Cameras); i++)
        names[i] = Cameras[i];
    return (int)COUNT(Cameras);
}

/* The caller owns the returned copy. */
char *Plugin_GetCurrentCameraName(void) { return strdup(CurrentCamera); }

void Plugin_SetCurrentCamera(const char *cameraName)
{
    snprintf(CurrentCamera, sizeof(CurrentCamera), "%s", cameraName);
    SceneChanged = true;
}
