/*
 * Page class whose load handler does nothing, so the page renders only its markup.
 */
using System;


    public class main : System.Web.UI.Page
    {

		protected void Page_Load(object sender, EventArgs e)
        {
			
        }
    }
