namespace OctaneUI
{
    /// <summary>
    /// Beauty passes count up from 0 and info channels from 100000, so a pass is an info channel
    /// when its value is at least RENDER_PASS_INFO_OFFSET.
    /// </summary>
    enum RenderPassId
    {
        // Beauty pass
        RENDER_PASS_BEAUTY = 0,

        RENDER_PASS_EMIT, // emit only
        RENDER_PASS_ENVIRONMENT, // environment only
        RENDER_PASS_DIFFUSE_DIRECT, // diffuse no caustics
        RENDER_PASS_DIFFUSE_INDIRECT, // diffuse indirect only, no caustics
        RENDER_PASS_REFLECTION_DIRECT, // glossy/reflection no caustics
        RENDER_PASS_REFLECTION_INDIRECT, // glossy/reflection indirect only, no caustics
        RENDER_PASS_REFRACTION, // refractive (and reflection caustics) only
        RENDER_PASS_TRANSMISSION, // direct and indirect transmisssion but no subsurface stuff
        RENDER_PASS_SSS, // scattering/SSS pass
        /// <summary>
        /// New beauty passes belong before this line and must stay below 100000.
        /// </summary>
        RENDER_PASS_POST_PROC, // adds to render passes added after octane beauty pass (such as film matte)

        // Info channels start at 100000
        RENDER_PASS_INFO_OFFSET = 100000,
        /// <summary>
        /// This shares its value with the offset, so both names cast from 100000; each later
        /// channel adds one, e.g. the motion vector is 100011.
        /// </summary>
        RENDER_PASS_GEOMETRIC_NORMAL = RENDER_PASS_INFO_OFFSET, // geometric normal
        RENDER_PASS_SHADING_NORMAL, // shading normal
        RENDER_PASS_POSITION, // position
        RENDER_PASS_Z_DEPTH, // z depth
        RENDER_PASS_MATERIAL_ID, // material id
        RENDER_PASS_UV_COORD, // UV coordinates
        RENDER_PASS_TANGENT_U, // tangent
        RENDER_PASS_WIREFRAME, // wireframe
        RENDER_PASS_VERTEX_NORMAL, // vertex normal
        RENDER_PASS_OBJECT_ID, // object id
        RENDER_PASS_AMBIENT_OCCLUSION, // ambient occlusion
        RENDER_PASS_MOTION_VECTOR, // motion vector
    };
}
