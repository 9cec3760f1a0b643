namespace RALNEVAN.LowPolyCharacterPack
{
    using UnityEngine;

    internal class RALNEVANQuads
    {
        static int currentQuads = 0;

        static bool HasMeshes()
        {
            if (null == meshes)
                return false;

            foreach (Mesh mesh in meshes)
            {

                if (null == mesh)
                    return false;
            }

            return true;
        }

        public static void Cleanup()
        {
            if (null == meshes)
                return;

            for (int i = 0; i < meshes.Length; i++)
            {
                if (null != meshes[i])
                {
                    Object.DestroyImmediate(meshes[i]);
                    meshes[i] = null;
                }
            }

            meshes = null;
        }

        public static Mesh[] GetMeshes(int totalWidth, int totalHeight)
        {
            //If the mesh hasn't been created yet, or if the total number of quads has changed, we need to regenerate the meshes with the new quad count.
            if (HasMeshes() && currentQuads == (totalWidth * totalHeight))
            {
                return meshes;
            }

            int quadsPerMesh = 10833; // Max: 16383 (which happens to be 65532 verts); average character floor: (if divided into four meshes) 12894; max on single mesh: 10833. Try to also give the following multiples of 4: 8184, 4092, 4088, 
            int totalQuads = totalWidth * totalHeight;
            currentQuads = totalQuads;

            //dynamic mesh size for when generating combined meshes: We can't include more than 65535 unique verts per Unity 3.x's limit, so make multiple meshes that fit whatever texture is being generated.
            int meshCount = Mathf.CeilToInt((float)totalQuads / quadsPerMesh);
            meshes = new Mesh[meshCount];
            int totalQuadsCounter = 0;
            int meshCounter = 0;

            //set it up so all the meshes end up evenly filled, leaving no back mesh with just 1 or 2 entries.
            for (totalQuadsCounter = 0; totalQuadsCounter < totalQuads; totalQuadsCounter += quadsPerMesh)
            {
                //figure out how many verts for this mesh, and also the index offset
                int quadSize = Mathf.Clamp(totalQuads - totalQuadsCounter, 0, quadsPerMesh);

                meshes[meshCounter] = GetMesh(quadSize, totalQuadsCounter, totalWidth, totalHeight);
                meshCounter += 1;
            }

            return meshes;
        }

        private static Mesh GetMesh(int quadCount, int quadOffset, int totalWidth, int totalHeight)
        {
            Mesh mesh = new Mesh();
            mesh.hideFlags = HideFlags.DontSave;

            Vector3[] newVerts = new Vector3[quadCount * 4];
            Vector2[] newUVs = new Vector2[quadCount * 4];
            Vector2[] newUV2 = new Vector2[quadCount * 4];
            int[] newTriangles = new int[quadCount * 6];

            //i = quad index, so vert = i * 4, tri = i * 6
            for (int i = 0; i < quadCount; i++)
            {
                int vertOffset = i * 4;
                int triOffset = i * 6;

                //determine an index into the textures.
                int textureIndex = quadOffset + i;
                float u = Mathf.Floor(textureIndex % totalWidth) / totalWidth;
                float v = Mathf.Floor(textureIndex / totalWidth) / totalHeight;

                Vector3 newVert = new Vector3(u * 2 - 1, v * 2 - 1, 1);
                newVerts[vertOffset + 0] = newVert;
                newVerts[vertOffset + 1] = newVert;
                newVerts[vertOffset + 2] = newVert;
                newVerts[vertOffset + 3] = newVert;

                //the billboard will use newUV to map its texture between vertices, so we need to ensure that the top left vertice has a uv of 0,0 and the bottom right is 1,1 so that it properly maps 
                newUVs[vertOffset + 0] = new Vector2(0.0f, 0.0f);
                newUVs[vertOffset + 1] = new Vector2(1.0f, 0.0f);
                newUVs[vertOffset + 2] = new Vector2(0.0f, 1.0f);
                newUVs[vertOffset + 3] = new Vector2(1.0f, 1.0f);

                //the new UV2 is what we'll use to index the index/category of the texture we'll be using, so that our shader can properly use them to select from our pixel square textures.
                newUV2[vertOffset + 0] = new Vector2(u, v);
                newUV2[vertOffset + 1] = new Vector2(u, v);
                newUV2[vertOffset + 2] = new Vector2(u, v);
                newUV2[vertOffset + 3] = new Vector2(u, v);

                newTriangles[triOffset + 0] = vertOffset; //0
                newTriangles[triOffset + 1] = vertOffset + 1; //1
                newTriangles[triOffset + 2] = vertOffset + 2; //2

                newTriangles[triOffset + 3] = vertOffset + 1; //1
                newTriangles[triOffset + 4] = vertOffset + 2; //2
                newTriangles[triOffset + 5] = vertOffset + 3; //3
            }

            mesh.vertices = newVerts;
            mesh.triangles = newTriangles;
            mesh.uv = newUVs;
            mesh.uv2 = newUV2;

            return mesh;
        }

        private static Mesh[] meshes = null;
    }
}
