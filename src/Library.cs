/*
 * Declares the enums and plain structs shared across the UI layer: attribute identifiers and value
 * kinds, node and pin type codes, rendering, import and image-saving options, and two value
 * structs for a native array and a pick hit. Every enum member carries an explicit number, so
 * these act as fixed codes: declaration order carries no meaning, and editing a number changes
 * which code a name maps to. NodeType links to NodePinType through fixed offsets for its input and
 * output entries.
 */
namespace OctaneUI
{
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;

/// <summary>
/// None is 0, so a zero-initialised AnimationMode means neither recording nor playback.
/// </summary>
internal enum AnimationMode
{
    None = 0,
    Record = 1,
    Play = 2,
}

/// <summary>
/// Numbers run without gaps from 0 to 177. A new identifier needs a fresh number rather than an
/// insertion that shifts others, and a zero-initialised field holds A_UNKNOWN.
/// </summary>
internal enum AttributeId
{
    A_UNKNOWN = 0,
    A_ABCIMP_DETECT_INSTANCES = 1,
    A_ABCIMP_EXTRA_CAMERA_INPUTS = 2,
    A_ABCIMP_IMPORT_CAMERAS = 3,
    A_ABCIMP_IMPORT_GEOMETRY = 4,
    A_ABCIMP_LOAD_OBJECTS = 5,
    A_ABCIMP_MERGE_MATERIALS = 6,
    A_ABCIMP_MERGE_OBJECTS = 7,
    A_ABCIMP_SUBDIV_ALL_MESHES = 8,
    A_ACTIVE_RENDER_DEVICES_LIST = 9,
    A_ALLOW_STATISTICS_COLLECTION = 10,
    A_ASPECT_RATIO = 11,
    A_BACKGROUND_IMAGE_PATH = 12,
    A_BUFFER = 13,
    A_CAM_MOD_KEY_MULTIPLIER = 14,
    A_CAM_MULTIPLIER_MOD_KEY = 15,
    A_CAM_PAN_INVERT_FLAG = 16,
    A_CAM_PAN_MOD_KEY = 17,
    A_CAM_PAN_MOUSE_BUTTON = 18,
    A_CAM_ROT_INVERT_FLAG = 19,
    A_CAM_ROT_MOD_KEY = 20,
    A_CAM_ROT_MOUSE_BUTTON = 21,
    A_CAM_ZOOM_INVERT_FLAG = 22,
    A_CAM_ZOOM_MOD_KEY = 23,
    A_CAM_ZOOM_MOUSE_BUTTON = 24,
    A_CAN_WRAP_X = 25,
    A_CAN_WRAP_Y = 26,
    A_COLOR = 27,
    A_COLOR_PICKER_SPACE = 28,
    A_COLOR_PICKER_BOX_DISPLAY = 29,
    A_CONSTANT_TOPOLOGY = 30,
    A_SCRIPT_DEVELOPER_MODE = 31,
    A_EXECUTE = 32,
    A_FETCH_ONLINE = 33,
    A_FILENAME = 34,
    A_FIT_RESOLUTION = 35,
    A_FRAMES_PER_SECOND = 36,
    A_GEOIMP_DEFAULT_HAIR_THICKNESS = 37,
    A_GEOIMP_EDIT_PREFS_FOR_NEW_GEOMETRY = 38,
    A_GEOIMP_INVERT_FACE_NORMALS = 39,
    A_GEOIMP_LOAD_VERTEX_NORMALS = 40,
    A_GEOIMP_MAX_SMOOTH_ANGLE = 41,
    A_GEOIMP_SCALE_UNIT = 42,
    A_HAIR_VERTICES = 43,
    A_HAIR_UVS = 44,
    A_HAIR_VERTEX_SPEED = 45,
    A_HAIR_THICKNESS = 46,
    A_HAIR_MATERIAL_INDICES = 47,
    A_HAIR_OBJECT_INDICES = 48,
    A_IMAGE_PAN_INVERT_FLAG = 49,
    A_IMAGE_PAN_MOD_KEY = 50,
    A_IMAGE_PAN_MOUSE_BUTTON = 51,
    A_IMAGE_ZOOM_INVERT_FLAG = 52,
    A_IMAGE_ZOOM_MOD_KEY = 53,
    A_IMAGE_ZOOM_MOUSE_BUTTON = 54,
    A_INHERIT = 55,
    A_LAST_GEOMETRY_DIRECTORY = 56,
    A_LAST_IMAGE_DIRECTORY = 57,
    A_LAST_PROJECT_DIRECTORY = 58,
    A_LAST_RENDER_DIRECTORY = 59,
    A_LOAD_INITIAL_STATE = 60,
    A_LOCALDB_DIR = 61,
    A_MATERIAL_NAMES = 62,
    A_MAT_PREVIEW_DPI = 63,
    A_MAT_PREVIEW_IMG_SIZE = 64,
    A_MAT_PREVIEW_SAMPLES_PER_PIXEL = 65,
    A_MAT_PREVIEW_SHAPE = 66,
    A_MAXIMIZED = 67,
    A_MESH_ID = 68,
    A_NET_DAEMON_PORT = 69,
    A_NET_DAEMON_SELECTION = 70,
    A_NET_MASTER_PORT = 71,
    A_NET_RENDER_ENABLED = 72,
    A_NET_SUBNET = 73,
    A_NET_SUBNET_RANGES = 74,
    A_NODE_GRAPH_EDITOR_SCROLL_ACTION = 75,
    A_NODE_GRAPH_EDITOR_TOOLBAR = 76,
    A_NODE_STACK_TOOLBAR = 77,
    A_NORMALS = 78,
    A_NUM_CONTROLPOINTS = 79,
    A_OBJECT_NAMES = 80,
    A_OBJIMP_COLOR_SPACE = 81,
    A_OBJIMP_DIFFUSE = 82,
    A_OBJIMP_GLOSSY = 83,
    A_OBJIMP_GLOSSY_SPECULAR_SCALE = 84,
    A_OBJIMP_IMPORT_IMAGE_TEXTURES = 85,
    A_OBJIMP_IMPORT_MATERIALS = 86,
    A_OBJIMP_INVERT_OPACITY_TEX = 87,
    A_OBJIMP_INVERT_OPACITY_VALUE = 88,
    A_OBJIMP_SMOOTH_GROUPS_AS_BOUNDARIES = 89,
    A_OBJIMP_SPECULAR = 90,
    A_OBJIMP_TEX_AUTO_ALPHA_IMAGE = 91,
    A_OBJIMP_TEX_BUMP_AS_FLOAT = 92,
    A_OBJIMP_TEX_BUMP = 93,
    A_OBJIMP_TEX_BUMP_USE_SCALE = 94,
    A_OBJIMP_TEX_DIFFUSE_AS_FLOAT = 95,
    A_OBJIMP_TEX_DIFFUSE = 96,
    A_OBJIMP_TEX_OPACITY_AS_FLOAT = 97,
    A_OBJIMP_TEX_OPACITY = 98,
    A_OBJIMP_TEX_ROUGHNESS_AS_FLOAT = 99,
    A_OBJIMP_TEX_ROUGHNESS = 100,
    A_OBJIMP_TEX_SPECULAR_AS_FLOAT = 101,
    A_OBJIMP_TEX_SPECULAR = 102,
    A_OUTLINER_TOOLBAR = 103,
    A_PACKAGE = 104,
    A_PIN_COUNT = 105,
    A_POLY_MATERIAL_INDICES = 106,
    A_POLY_NORMAL_INDICES = 107,
    A_POLY_OBJECT_INDICES = 108,
    A_POLY_UVW_INDICES = 109,
    A_POLY_VERTEX_INDICES = 110,
    A_POLY_VERTEX_SPEED = 111,
    A_PRESET = 112,
    A_RECENT_PROJECT_FILES = 113,
    A_RELOAD = 114,
    A_RENDER_MATERIAL_NODES = 115,
    A_RENDER_MESH_NODES = 116,
    A_RENDER_PASSES_COUNT = 117,
    A_RENDER_PASSES_INFO_COUNT = 118,
    A_RENDER_PASSES_MASK = 119,
    A_RENDER_PRIORITY_LIST = 120,
    A_RENDER_PRIORITY = 121,
    A_RENDER_RENDERTARGET_NODES = 122,
    A_RENDER_TEXTURE_NODES = 123,
    A_RENDER_TOOLBAR = 124,
    A_RENDER_VIEWPORT_MODE = 125,
    A_ROTATION = 126,
    A_ROTATION_ORDER = 127,
    A_SAVE_INITIAL_STATE = 128,
    A_SCALE = 129,
    A_SCRIPT = 130,
    A_SCRIPT_DIRECTORY = 131,
    A_SCRIPT_STORAGE = 132,
    A_SHUTTER_ALIGNMENT = 133,
    A_SHUTTER_TIME = 134,
    A_SHUTTER_TIME_DISPLAY = 135,
    A_SIZE = 136,
    A_SMOOTH_GROUPS = 137,
    A_SOURCE_INFO = 138,
    A_SPACE_MOUSE_INVERT = 139,
    A_SPACE_MOUSE_SENSITIVITY = 140,
    A_SPLIT_VALUE = 141,
    A_SUBD_BOUND_INTERP = 142,
    A_SUBD_CORNER_INDICES = 143,
    A_SUBD_CORNER_SHARPNESS = 144,
    A_SUBD_CREASE_INDICES = 145,
    A_SUBD_CREASE_LENGTH = 146,
    A_SUBD_CREASE_SHARPNESS = 147,
    A_SUBD_FVR_BOUND_INTERP = 148,
    A_SUBD_FVR_PROPAGATE_CORNERS = 149,
    A_SUBD_LEVEL = 150,
    A_SUBD_SCHEME = 151,
    A_SUBD_SHARPNESS = 152,
    A_TEX_PREVIEW_SHAPE = 153,
    A_TEXT = 154,
    A_TIME = 155,
    A_TIME_DISPLAY = 156,
    A_TYPE = 157,
    A_TOOLBAR_PLACEMENT = 158,
    A_TRANSFORM = 159,
    A_TRANSFORMS = 160,
    A_TRANSLATION = 161,
    A_UNDO_STEPS_COUNT = 162,
    A_USE_BACKGROUND_IMAGE = 163,
    A_USER_COPYRIGHT = 164,
    A_USER_CREDITS = 165,
    A_USE_NATIVE_FILE_DIALOG = 166,
    A_USE_RELATIVE_PATHS = 167,
    A_USER_FULL_NAME = 168,
    A_USER_NICKNAME = 169,
    A_UVWS = 170,
    A_VALUE = 171,
    A_VERSION = 172,
    A_VERTICAL_SPLIT = 173,
    A_VERTICES_PER_HAIR = 174,
    A_VERTICES_PER_POLY = 175,
    A_VERTICES = 176,
    A_WINDING_ORDER = 177,
}

/// <summary>
/// Values run from 0 to 13, with Unknown at 0 as the default; vector kinds follow their scalar one
/// step apart, so Int is 2 and Int2 to Int4 are 3 to 5, while Float is 6 and Float2 to Float4 are 7
/// to 9.
/// </summary>
internal enum AttributeType
{
    Unknown = 0,
    Bool = 1,
    Int = 2,
    Int2 = 3,
    Int3 = 4,
    Int4 = 5,
    Float = 6,
    Float2 = 7,
    Float3 = 8,
    Float4 = 9,
    String = 10,
    Filename = 11,
    Byte = 12,
    Matrix = 13,
}

/// <summary>
/// None at 0 is the zero-initialised default, so an unset backdrop selects no color, gradient or
/// map.
/// </summary>
internal enum BackdropType
{
    None = 0,
    Color = 1,
    Gradient = 2,
    Map = 3,
}

/// <summary>
/// BORDER_MODE_WRAP is 0, so it is what an unset field of this type holds; the black, white, clamp
/// and mirror modes are 1 to 4.
/// </summary>
internal enum BorderMode
{
    BORDER_MODE_WRAP = 0,
    BORDER_MODE_BLACK = 1,
    BORDER_MODE_WHITE = 2,
    BORDER_MODE_CLAMP = 3,
    BORDER_MODE_MIRROR = 4,
}

internal enum ClayMode
{
    None = 0,
    Grey = 1,
    Color = 2,
}

/// <summary>
/// DAYLIGHTMODEL_OLD at 0 is the zero-initialised default, so selecting the new model needs an
/// explicit 1.
/// </summary>
internal enum DaylightModel
{
    DAYLIGHTMODEL_OLD = 0,
    DAYLIGHTMODEL_NEW = 1,
}

/// <summary>
/// Each value is the base-2 logarithm of the size in its name: 2^8 is 256 and 2^13 is 8192, so one
/// step up doubles that size. No member is 0, so a zero-initialised field holds a number outside
/// the named range of 8 to 13.
/// </summary>
internal enum DisplacementLod
{
    DISPLACEMENT_LEVEL_256 = 8,
    DISPLACEMENT_LEVEL_512 = 9,
    DISPLACEMENT_LEVEL_1024 = 10,
    DISPLACEMENT_LEVEL_2048 = 11,
    DISPLACEMENT_LEVEL_4096 = 12,
    DISPLACEMENT_LEVEL_8192 = 13,
}

/// <summary>
/// Numbering starts at 1 with NoCompression, so 0 names no member; casting 0 or any unchecked
/// integer to this type yields an unnamed value rather than an exception.
/// </summary>
internal enum ExrCompressionType
{
    NoCompression = 1,
    Rle = 2,
    Zips = 3,
    Zip = 4,
    Piz = 5,
    Pxr24 = 6,
    B44 = 7,
    B44A = 8,
}

/// <summary>
/// Codes start at 1, leaving 0 unnamed. The metric units run from 1 to 7 in increasing size, the
/// imperial units from 8 to 12, and the last two carry scale names of their own.
/// </summary>
internal enum GeometryImportScale
{
    GEOIMP_UNIT_MILLIMETERS = 1,
    GEOIMP_UNIT_CENTIMETERS = 2,
    GEOIMP_UNIT_DECIMETERS = 3,
    GEOIMP_UNIT_METERS = 4,
    GEOIMP_UNIT_DECAMETERS = 5,
    GEOIMP_UNIT_HECTOMETERS = 6,
    GEOIMP_UNIT_KILOMETERS = 7,
    GEOIMP_UNIT_INCHES = 8,
    GEOIMP_UNIT_FEET = 9,
    GEOIMP_UNIT_YARDS = 10,
    GEOIMP_UNIT_FURLONGS = 11,
    GEOIMP_UNIT_MILES = 12,
    GEOIMP_UNIT_8FOOT_DAZ = 13,
    GEOIMP_UNIT_86FOOT_POSER = 14,
}

/// <summary>
/// The numbers follow a bit pattern: odd values are the MONO kinds and even values the RGBA kinds,
/// while 0 and 1 are LDR and 2 and 3 are HDR.
/// </summary>
internal enum ImageType
{
    IMAGE_TYPE_LDR_RGBA = 0,
    IMAGE_TYPE_LDR_MONO = 1,
    IMAGE_TYPE_HDR_RGBA = 2,
    IMAGE_TYPE_HDR_MONO = 3,
}

/// <summary>
/// PNG8 at 0 is the zero-initialised default; both EXR choices, at 2 and 3, come after the two PNG
/// bit depths.
/// </summary>
internal enum ImageTypeSaving
{
    PNG8 = 0,
    PNG16 = 1,
    EXR = 2,
    EXRTONEMAPPED = 3,
}

/// <summary>
/// Channels are numbered 0 to 11 without gaps, so GEOMETRIC_NORMAL is the default of an unset
/// field.
/// </summary>
internal enum InfoChannelType
{
    GEOMETRIC_NORMAL = 0,
    SHADING_NORMAL = 1,
    POSITION = 2,
    Z_DEPTH = 3,
    MATERIAL_ID = 4,
    UV_COORD = 5,
    TANGENT_U = 6,
    WIREFRAME = 7,
    VERTEX_NORMAL = 8,
    OBJECT_ID = 9,
    AMBIENT_OCCLUSION = 10,
    MOTION_VECTOR = 11,
}

/// <summary>
/// GT_UNKNOWN at 0 is the default, and the five named graph kinds run from 1 to 5.
/// </summary>
internal enum NodeGraphType
{
    GT_UNKNOWN = 0,
    GT_STANDARD = 1,
    GT_GEOMETRYARCHIVE = 2,
    GT_APP_SETTINGS = 3,
    GT_PROJECT_SETTINGS = 4,
    GT_SCRIPTED = 5,
}

/// <summary>
/// Members are listed by name, not by number, and no member is 15. NodeType reuses these numbers in
/// its NT_IN_ and NT_OUT_ entries, so changing a number here breaks that match.
/// </summary>
internal enum NodePinType
{
    Unknown = 0,
    Bool = 1,
    Camera = 8,
    Displacement = 22,
    Emission = 6,
    Enum = 16,
    Environment = 9,
    Float = 2,
    Geometry = 12,
    Imager = 10,
    Int = 3,
    Kernel = 11,
    Material = 7,
    Medium = 13,
    ObjectLayer = 17,
    PhaseFunction = 14,
    PostProcessing = 18,
    Projection = 21,
    RenderPasses = 24,
    RenderTarget = 19,
    String = 23,
    Texture = 5,
    Transform = 4,
    WorkPane = 20,
}

/// <summary>
/// Plain node kinds use numbers below 100 and are listed roughly by name, with gaps such as 52. The
/// pin-side entries after them form two blocks based at 20000 and 30000.
/// </summary>
internal enum NodeType
{
    NT_UNKNOWN = 0,
    NT_ANNOTATION = 68,
    NT_BOOL = 11,
    NT_CAM_PANORAMIC = 62,
    NT_CAM_THINLENS = 13,
    NT_DISPLACEMENT = 80,
    NT_EMIS_BLACKBODY = 53,
    NT_EMIS_TEXTURE = 54,
    NT_ENUM = 57,
    NT_ENV_DAYLIGHT = 14,
    NT_ENV_TEXTURE = 37,
    NT_FILE = 88,
    NT_FLOAT = 6,
    NT_GEO_GROUP = 3,
    NT_GEO_MESH = 1,
    NT_GEO_PLACEMENT = 4,
    NT_GEO_SCATTER = 5,
    NT_IMAGER_CAMERA = 15,
    NT_IMPORT_ALEMBIC_PREFS = 82,
    NT_IMPORT_OBJ_PREFS = 83,
    NT_IMAGE_RESOLUTION = 12,
    NT_INT = 9,
    NT_KERN_DIRECTLIGHTING = 24,
    NT_KERN_INFO = 26,
    NT_KERN_MATPREVIEW = 69,
    NT_KERN_PATHTRACING = 25,
    NT_KERN_PMC = 23,
    NT_LOCAL_APP_PREFS = 55,
    NT_MAT_DIFFUSE = 17,
    NT_MAT_GLOSSY = 16,
    NT_MAT_MAP = 2,
    NT_MAT_MIX = 19,
    NT_MAT_PORTAL = 20,
    NT_MAT_SPECULAR = 18,
    NT_MED_ABSORPTION = 58,
    NT_MED_SCATTERING = 59,
    NT_OBJECTLAYER = 65,
    NT_OBJECTLAYER_MAP = 64,
    NT_PHASE_SCHLICK = 60,
    NT_POSTPROCESSING = 61,
    NT_PROJ_BOX = 79,
    NT_PROJ_CYLINDRICAL = 74,
    NT_PROJ_LINEAR = 75,
    NT_PROJ_PERSPECTIVE = 76,
    NT_PROJ_SPHERICAL = 77,
    NT_PROJ_UVW = 78,
    NT_PROJECT_SETTINGS = 70,
    NT_REMOTE_APP_PREFS = 71,
    NT_RENDER_PASSES = 86,
    NT_RENDERTARGET = 56,
    NT_SCRIPT_INPUT = 85,
    NT_SPLIT_PANE = 72,
    NT_STRING = 84,
    NT_SUN_DIRECTION = 30,
    NT_TEX_ALPHAIMAGE = 35,
    NT_TEX_CHECKS = 45,
    NT_TEX_CLAMP = 41,
    NT_TEX_COLORCORRECTION = 51,
    NT_TEX_COSINEMIX = 40,
    NT_TEX_DIRT = 63,
    NT_TEX_FALLOFF = 50,
    NT_TEX_FLOAT = 31,
    NT_TEX_FLOATIMAGE = 36,
    NT_TEX_GAUSSIANSPECTRUM = 32,
    NT_TEX_GRADIENT = 49,
    NT_TEX_IMAGE = 34,
    NT_TEX_INVERT = 46,
    NT_TEX_MARBLE = 47,
    NT_TEX_MIX = 38,
    NT_TEX_MULTIPLY = 39,
    NT_TEX_NOISE = 87,
    NT_TEX_RANDOMCOLOR = 81,
    NT_TEX_RGB = 33,
    NT_TEX_RGFRACTAL = 48,
    NT_TEX_SAWWAVE = 42,
    NT_TEX_SINEWAVE = 44,
    NT_TEX_SIDE = 89,
    NT_TEX_TRIANGLEWAVE = 43,
    NT_TEX_TURBULENCE = 22,
    NT_TRANSFORM_2D = 66,
    NT_TRANSFORM_3D = 27,
    NT_TRANSFORM_ROTATION = 29,
    NT_TRANSFORM_SCALE = 28,
    NT_TRANSFORM_VALUE = 67,
    NT_WORK_PANE = 73,
    _NT_FLOAT2 = 7,
    _NT_FLOAT3 = 8,
    _NT_INT2 = 10,
    _NT_CAMERARESPONSE = 21,
    /// <summary>
    /// Each NT_IN_ entry equals NT_IN_OFFSET plus the NodePinType value of the same kind; for
    /// example, NT_IN_CAMERA is 20000 + 8 = 20008, matching Camera = 8.
    /// </summary>
    NT_IN_OFFSET = 20000,
    NT_IN_BOOL = 20001,
    NT_IN_CAMERA = 20008,
    NT_IN_DISPLACEMENT = 20022,
    NT_IN_EMISSION = 20006,
    NT_IN_ENUM = 20016,
    NT_IN_ENVIRONMENT = 20009,
    NT_IN_FLOAT = 20002,
    NT_IN_GEOMETRY = 20012,
    NT_IN_IMAGER = 20010,
    NT_IN_INT = 20003,
    NT_IN_KERNEL = 20011,
    NT_IN_MATERIAL = 20007,
    NT_IN_MEDIUM = 20013,
    NT_IN_OBJECTLAYER = 20017,
    NT_IN_PHASEFUNCTION = 20014,
    NT_IN_POSTPROCESSING = 20018,
    NT_IN_PROJECTION = 20021,
    NT_IN_RENDER_PASSES = 20024,
    NT_IN_RENDERTARGET = 20019,
    NT_IN_STRING = 20023,
    NT_IN_TEXTURE = 20005,
    NT_IN_TRANSFORM = 20004,
    /// <summary>
    /// The output block mirrors the input block with a base of 30000, so NT_OUT_TEXTURE is 30000 +
    /// 5 = 30005 for Texture = 5; subtracting NT_OUT_OFFSET recovers the pin number.
    /// </summary>
    NT_OUT_OFFSET = 30000,
    NT_OUT_BOOL = 30001,
    NT_OUT_CAMERA = 30008,
    NT_OUT_DISPLACEMENT = 30022,
    NT_OUT_EMISSION = 30006,
    NT_OUT_ENUM = 30016,
    NT_OUT_ENVIRONMENT = 30009,
    NT_OUT_FLOAT = 30002,
    NT_OUT_GEOMETRY = 30012,
    NT_OUT_IMAGER = 30010,
    NT_OUT_INT = 30003,
    NT_OUT_KERNEL = 30011,
    NT_OUT_MATERIAL = 30007,
    NT_OUT_MEDIUM = 30013,
    NT_OUT_OBJECTLAYER = 30017,
    NT_OUT_PHASEFUNCTION = 30014,
    NT_OUT_POSTPROCESSING = 30018,
    NT_OUT_PROJECTION = 30021,
    NT_OUT_RENDER_PASSES = 30024,
    NT_OUT_RENDERTARGET = 30019,
    NT_OUT_STRING = 30023,
    NT_OUT_TEXTURE = 30005,
    NT_OUT_TRANSFORM = 30004,
}

/// <summary>
/// NOISE_TYPE_PERLIN at 0 is the default of an unset field.
/// </summary>
internal enum NoiseType
{
    NOISE_TYPE_PERLIN = 0,
    NOISE_TYPE_TURBULENCE = 1,
    NOISE_TYPE_CIRCULAR = 2,
    NOISE_TYPE_CHIPS = 3,
}

/// <summary>
/// Linear RGB is 0 and therefore the zero-initialised choice; sRGB needs an explicit 1.
/// </summary>
internal enum ObjImportColorSpace
{
    OBJIMP_RGB_LINEAR = 0,
    OBJIMP_RGB_SRGB = 1,
}

/// <summary>
/// IntPtr and UIntPtr are each one native pointer wide, so the struct is two pointers wide in both
/// 32-bit and 64-bit processes; a default instance holds IntPtr.Zero and a size of zero.
/// </summary>
internal struct OctaneArray<T>
{
    public IntPtr Data;
    public UIntPtr Size;
}

/// <summary>
/// SPHERICAL_CAMERA at 0 is the mode an unset field holds.
/// </summary>
internal enum PanoramicCameraMode
{
    SPHERICAL_CAMERA = 0,
    CYLINDRICAL_CAMERA = 1,
}

/// <summary>
/// Holds one pick hit as plain fields; Depth is a float and MaterialPinIx is unsigned, so that
/// index cannot be negative, and a default instance holds 0 for both.
/// </summary>
internal struct PickIntersection
{
    public float Depth;
    public uint MaterialPinIx;
    public OctaneNode Node;
    public OctaneFloat3 Position;
    public OctaneFloat3 GeometricNormal;
    public OctaneFloat3 ShadingNormal;
}
}
