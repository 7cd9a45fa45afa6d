/*
 * Spreads apart the characters of a sibling Text component by shifting its glyph vertices. On each
 * mesh rebuild, ModifyMesh copies the triangle stream out of the VertexHelper. ModifyVertices then
 * moves each glyph's six vertices (two triangles) right in proportion to the glyph's place on its
 * line, and the shifted list replaces the mesh.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// Letter spacing.
	/// </summary>
	[AddComponentMenu("UI/Effects/Letter Spacing", 14)]
	public class LetterSpacing : BaseMeshEffect
	{
		/// <summary>
		/// letterSpacing (0 = no extra space)
		/// </summary>
		[SerializeField]
		private float m_spacing = 0f;
		
		protected LetterSpacing(){
			
		}
		
		public float spacing
		{
			get { return this.m_spacing; }
			set { 
				// Equal values return early, so no mesh rebuild is requested; other values mark
				// the vertices dirty so the next rebuild applies them.
				if( this.m_spacing == value )
					return;
				this.m_spacing = value;
				if( this.graphic != null )
					this.graphic.SetVerticesDirty(); 
			}
		}
		
		public void ModifyVertices( List<UIVertex> verts ){
            if (!IsActive ()) {
				return;
			}
			
			Text text = GetComponent<Text>();
			if (text == null) {
				Debug.LogWarning("LetterSpacing: Missing Text component");
				return;
			}

			var texts = text.text.Split ("\n" [0]);
			
			Vector3 pos;
			// m_spacing is a percentage of font size: 10 at size 40 gives 4 units per character.
			float _spacing = (this.m_spacing * text.fontSize ) / 100;
			
			float _width = 0;
			float _alignment = 0;
			int _offset = 0;

			// Left anchors give 0, center .5 and right 1. That fraction of the line's added width
			// is shifted back so the line keeps its anchor.
			switch (text.alignment) {
				case TextAnchor.LowerLeft:
					_alignment = 0;
					break;
				case TextAnchor.LowerCenter:
					_alignment = .5f;
					break;
				case TextAnchor.LowerRight:
					_alignment = 1;
					break;
				case TextAnchor.MiddleLeft:
					_alignment = 0;
					break;
				case TextAnchor.MiddleCenter:
					_alignment = .5f;
					break;
				case TextAnchor.MiddleRight:
					_alignment = 1;
					break;
				case TextAnchor.UpperLeft:
					_alignment = 0;
					break;
				case TextAnchor.UpperCenter:
					_alignment = .5f;
					break;
				case TextAnchor.UpperRight:
					_alignment = 1;
					break;
			}
			
			for( var i=0;i <texts.Length;i++)
			{
				var _text = texts[i];
				
				// Example: "abc" centered with _spacing 4 gives _width 4, so the characters move
				// by -4, 0 and +4.
				_width = (_text.Length -1) * _spacing * _alignment;
			
				for( int j=0;j<_text.Length;j++)
				{
					var index2 = (_offset * 6);
					var index3 = (_offset * 6) + 1;
					var index4 = (_offset * 6) + 2;
					var index5 = (_offset * 6) + 3;
					var index6 = (_offset * 6) + 4;
					var index7 = (_offset * 6) + 5;
					
					// Returns once the vertices run out, leaving any later glyphs unmoved.
					if( index5 > verts.Count-1 ){
						return;
					}
					
					var vertexs2 = verts[index2];
					var vertexs3 = verts[index3];
					var vertexs4 = verts[index4];
					var vertexs5 = verts[index5];
					var vertexs6 = verts[index6];
					var vertexs7 = verts[index7];
					
					pos = Vector3.right * ((_spacing) * j - _width);
					
					vertexs2.position += pos;
					vertexs3.position += pos;
					vertexs4.position += pos;
					vertexs5.position += pos;
					vertexs6.position += pos;
					vertexs7.position += pos;
					
					// UIVertex is a struct, so the changed copies must be written back.
					verts[index2] = vertexs2;
					verts[index3] = vertexs3;
					verts[index4] = vertexs4;
					verts[index5] = vertexs5;
					verts[index6] = vertexs6;
					verts[index7] = vertexs7;
					
					_offset++;
				}
				// Skips one six-vertex slot per line, standing for the newline character that
				// Split removed.
				_offset++;
			}
			
		}
		
		public override void ModifyMesh(VertexHelper vh){
            if (!IsActive ()) {
				return;
			}
			
			List<UIVertex> verts = new List<UIVertex>();
			vh.GetUIVertexStream( verts );
			
			
			ModifyVertices(verts);
			
			vh.Clear();
			
			vh.AddUIVertexTriangleStream( verts );
			
		}
	}
}
