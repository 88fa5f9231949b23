using System;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal
{
	[System.CLSCompliant(false)]
	internal struct AssimpMaterialInfo
    {
        /// <summary>
		/// Name.
		/// </summary>
		public AssimpString Name;

        /// <summary>
        /// Number of texture coordinate components per vertex. This mirrors UVComponentCount on the
        /// mesh.
        /// </summary>
        public uint UVComponentCount;

        /// <summary>
        /// Diffuse color.
        /// </summary>
        public AssimpVector3D DiffuseColor;

        /// <summary>
        /// Specular color.
        /// </summary>
        public AssimpVector3D SpecularColor;

        /// <summary>
        /// Ambient color.
        /// </summary>
        public AssimpVector3D AmbientColor;

        /// <summary>
        /// Shininess.
        /// </summary>
        public Single Shininess;

        /// <summary>
        /// Opacity.
        /// </summary>
        public Single Opacity;

        /// <summary>
        /// Shininess strength.
        /// </summary>
        public Single ShininessStrength;

        /// <summary>
        /// Translation mode (how to treat outsize [0.0..1.0] coordinates).
        /// </summary>
        public UoK WrapModeU;

        /// <summary>
        /// Translation mode (how to treat outsize [0.0..1.0] coordinates).
        /// </summary>
        public UoK WrapModeV;

        public UoK WrapModeW;

        public Single FactorA;

        public Single FactorB;

        public moM Details;

        public AssimpMaterialInfo()
        {
            Name = new AssimpString();
        }
    }

}
