/*
 * Splash page holding image references; Init runs only the base setup, and the agree click does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ELNONEX{
	public class CSplashPage : RI_UIPage
	{
		public CGameInteractions game;

		public Image m_splashImage;
		public Image m_LanmenoLogoImage;

		
		public Image m_DisclaimerImage;
		public Image m_CheckImage;

		public override void Init(){
			base.Init ();


		}

		public void OnIAgreeClick(){
		}
	}
}
