/*
 * Builds an in-memory catalogue of e-applications and workplaces from XML files found under the
 * install path, and answers lookups on it. initConfig must run before anything else. It stores the
 * session, sets up the application server config (with persisted settings overriding it when
 * iadmin is 0), and loads the e-application dictionary. It then builds the workplace profiles,
 * whose page app references are later resolved against that dictionary by getAppInstances,
 * getAppList and adaptPortletWidth. Messages from every step go into one shared buffer through
 * POUT, PERR and PWAR and are read back with getResults. updateAppConfig saves new server settings
 * and pushes them onto every loaded application profile.
 */
using java.util;
using java.io;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjdialog;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	public class CATWorkplaceServices : CATIDialogSizer
	{
		/// <summary>
		/// Install path read from the environment in initConfig; every XML file search starts from
		/// here.
		/// </summary>
		public string rootWS;
		public string rootURL;
		public string TempRepPath;
		public string suffixeApp;
		public string suffixeWkp;
		public string suffixeWkpLayout;
		public string currentAWP;
		public string genPortletClass;
		
		private CATSession curSession;
		/// <summary>
		/// Null until buildWorkplaces accepts at least one layout file, then sized exactly to the
		/// number accepted.
		/// </summary>
		private CATWorkplaceProfile[] WP_Profiles;
		/// <summary>
		/// Upper bound on workplaces read; set to 200 in the constructor.
		/// </summary>
		private int nbMaxWkps;
		
		/// <summary>
		/// Application dictionary, null until at least one e-application file is read; getAppFromId
		/// matches ids against its Id fields.
		/// </summary>
		private CATAppProfile[] cmdDICO;
		private int nbMaxCmds;
		/// <summary>
		/// Upper bound on app references collected by getAppList before duplicates are removed; set
		/// to 600.
		/// </summary>
		private int nbMaxInstCmds;
		
		private CATConfigEAppServer appServerConf;
		private string servletName;
		
		/// <summary>
		/// Shared message buffer filled by POUT; null until the first message, and reset by
		/// initConfig and flushOutput.
		/// </summary>
		private java.lang.StringBuffer msgResults;
		
		private static CATTrace _trace = new CATTrace("CATWorkplaceServices");

		private CATSetting settings = null;
		private static string SettingsName = "CATWorkplaceServices";

		/// <summary>
		/// iadmin 0 lets persisted settings override the server, port, URL root and output path;
		/// any other value keeps what the CATConfigEAppServer constructor set. The server config
		/// must exist before readDictionnary, which copies it into each application profile.
		/// </summary>
		public virtual void initConfig(CATSession ses, string iServlet, int iadmin)
		{
			curSession = ses;
			servletName = iServlet;
			CATEnvironment curEnv = curSession.getEnv();
			
			// Drops earlier messages so getResults only shows output from this run.
			if( msgResults !=null )
				msgResults=null;
			
			appServerConf = new CATConfigEAppServer(ses,iServlet);
			
			if (iadmin==0)
			{
				try 
				{
					// Created once and kept, so updateAppConfig can reuse the same settings
					// object.
					if (settings==null)
						settings = new CATSetting(curEnv,true);
					
					// Each lookup passes the value already held as its third argument.
					appServerConf.Server = settings.getString(SettingsName,"AppHostName",appServerConf.Server);
					appServerConf.Port = settings.getInt(SettingsName,"AppPort",appServerConf.Port);
					appServerConf.URLRoot = settings.getString(SettingsName,"AppURLRoot",appServerConf.URLRoot);
					
					TempRepPath  = settings.getString(SettingsName,"OutputResult",TempRepPath);
				}
				catch(CATSystemException e)
				{ e.printStackTrace(); }
			}
			
			rootWS = curEnv.getValue("CATInstallPath",null);

			string lang = getCurrentLanguage();
			CATMessageCatalog msgc= new CATMessageCatalog(curEnv, lang);
			
			readDictionnary(msgc);
			buildWorkplaces(msgc);
		}
		
		public virtual CATWorkplaceProfile[] getWorkplaceProfile() 
		{ 
			return WP_Profiles;
		}
		
		/// <summary>
		/// Linear search on each profile's id at index 0 with an ordinal compare; the first match
		/// wins, and null is returned when nothing is loaded or nothing matches.
		/// </summary>
		public virtual CATWorkplaceProfile getWorkplaceProfile(string wpId) 
		{ 
			CATWorkplaceProfile[] wpl = getWorkplaceProfile();
			if (wpl==null)
				return null;

			int nbMax = wpl.Length;
			int indWp=-1;
			for (int i=0; i<nbMax; i++)
			{
				
				if (string.CompareOrdinal(wpl[i].getId(0), wpId)==0)
				{
					indWp=i;
					break;
				}
			}
			if (indWp==-1)
				return null;

			return WP_Profiles[indWp];
		}
			
		public virtual CATAppProfile[] geteApps()
		{
			return cmdDICO;
		}
		
		public virtual string getCurrentWorkplace()
		{
			return currentAWP;
		}
			
		private void readDictionnary(CATMessageCatalog msgc )
		{ 
			// Collects the XMLeApp files under resources/eapplications in the install path and
			// visits them from the end of the returned array to the start.
			string relPath = File.separator + "resources" + File.separator +"eapplications"; 
			string suffixe = "XMLeApp";
			File[] dictionnaryFiles = CATUtilities.searchFiles(rootWS, relPath, suffixe );
			if( dictionnaryFiles == null ) 
				PWAR( "No available eapplication in the runtimeview" );
			else
			{
				CATAppProfile[] ap = new CATAppProfile[nbMaxCmds];
				int j =0;
				
				int nbFiles = dictionnaryFiles.Length;
				File file=null;
				for ( int i = 0 ; i <nbFiles ; i++ )
				{
					file = dictionnaryFiles[nbFiles-i-1];
					CATXMLNode rootDico = CATXMLNode.createNode( file );
					bool switchCmd = false;
					// A slot is created for every file but j only advances when the file parsed
					// and had child elements, so a rejected file's slot is overwritten by the next
					// one.
					ap[j] = new CATAppProfile();
					
					string idCmd  = file.getName();
					// The id is the file name up to the first dot, then made id-safe: "My
					// App.v2.XMLeApp" gives "My_App".
					int iDot = idCmd.IndexOf('.');
					if( iDot != -1 )
						idCmd = idCmd.Substring( 0, iDot );  
					
					ap[j].Id=formatForId(idCmd);
					
					if( rootDico != null )
					{
						switchCmd = false;
						// The root's first child holds the properties; each child's tag picks a
						// field, and unknown tags are ignored.
						CATXMLNode directorCommandNode = rootDico.getFirstChild();
						for( Enumeration e = ((CATXmlDefaultNode)directorCommandNode).getChildren() ; e.hasMoreElements() ; )
						{
							CATXMLNode elem = (CATXMLNode)e.nextElement();
							string tag = ((CATXmlDefaultNode)elem).getTag();
							string cont = ((CATXmlDefaultNode)elem).getContent();
							if ( string.CompareOrdinal(tag, "document")==0  ) ap[j].Document = cont;
							else if ( string.CompareOrdinal(tag, "server")==0  ) ap[j].Server  = cont;
							else if ( string.CompareOrdinal(tag, "port")==0  ) ap[j].Port = cont;
							else if ( string.CompareOrdinal(tag, "urlroot")==0  ) ap[j].URLRoot = cont;
							else if ( string.CompareOrdinal(tag, "command")==0 ) ap[j].Command = cont;
							else if ( string.CompareOrdinal(tag, "module")==0 ) ap[j].Module = cont;
							else if ( string.CompareOrdinal(tag, "icon_n")==0 ) ap[j].IconN = cont;
							else if ( string.CompareOrdinal(tag, "native")==0  ) ap[j].Native = cont;
							//POUR AVOIR LA TAILLE DES PORTLETS IFRAMES
							else if ( string.CompareOrdinal(tag, "iframe_width")==0 ) 
								ap[j].IframeWidth = cont;
							else if ( string.CompareOrdinal(tag, "iframe_height")==0 ) 
								ap[j].IframeHeight = cont;
							
							// Any child element, even one with an unknown tag, is enough for the
							// entry to be kept.
							if ( switchCmd == false ) switchCmd = true;
						}
						
						//Replace server, port & url with application server's informations
						if(appServerConf != null) 
						{
							// initConfig always builds appServerConf first, so server, port and
							// urlroot from the file are replaced; a port of 0 becomes an empty
							// string.
							ap[j].Server = appServerConf.Server;
							if(appServerConf.Port == 0)
								ap[j].Port = "";
							else
								ap[j].Port = appServerConf.Port.ToString();
							
							ap[j].URLRoot = appServerConf.URLRoot;
						}
						
						//NLS Name management
						string nlsTitle = getNLS(msgc, idCmd, "Title");
						// Titles are looked up under the unformatted file name; a missing title
						// becomes Id plus "_no_NLS", e.g. "My_App_no_NLS".
						if (nlsTitle!=null)
							ap[j].Title = nlsTitle; 
						else
						{
							ap[j].Title = ap[j].Id + "_no_NLS";
							PWAR("No NLS name for eapplication:" + ap[j].Id + ", this name will be replaced by: " + ap[j].Title);
						}
						nlsTitle = getNLS(msgc, idCmd, "ShortHelp");
						if (nlsTitle!=null)
							ap[j].ShortHelp = nlsTitle;
						nlsTitle = getNLS(msgc, idCmd, "LongHelp");
						if (nlsTitle!=null)
							ap[j].LongHelp = nlsTitle;
						
						if ( switchCmd == true ) j++;
						// Checked after j advances, so at most nbMaxCmds (300) applications are
						// kept and the remaining files are skipped.
						if(j==nbMaxCmds) { PERR("Too many eapplications (max="+nbMaxCmds+")"); break; }
					}			
				}
				// Copy pages dictionnary into an array, const size
				if(j!=0) { cmdDICO = new CATAppProfile[j]; for(int i=0;i<j;i++) cmdDICO[i]=ap[i]; }
			}
		}
		//
		// Builds all available WP thanks to the XMLWkpLayout files.
		//
		private void buildWorkplaces(CATMessageCatalog msgc)
		{
			string relPath = File.separator + "resources" + File.separator +"workplaces"; 
			string suffixe = "XMLWkpLayout";
			// Layout files come from resources/workplaces; they are sorted with CATJComparator and
			// then visited from last to first.
			File[] dictionnaryFiles = CATUtilities.searchFiles(rootWS, relPath, suffixe );
			
			if( dictionnaryFiles == null ) 
				PWAR("No available workplace in the runtimeview");
			else
			{
				CATWorkplaceProfile[] w = new CATWorkplaceProfile[nbMaxWkps];
				
				int j=0;
				int nbFiles = dictionnaryFiles.Length;
				CATSortServices.sort(dictionnaryFiles,new CATJComparator(),false);
				
				File file=null;
				for ( int i = 0 ; i <nbFiles ; i++ )
				{
					file = dictionnaryFiles[nbFiles-i-1];
					// The limit is checked before a file is read, so at most nbMaxWkps (200)
					// workplaces are built.
					if(j==nbMaxWkps) { PERR("Too many workplaces"); break; }    
					
					// Unlike application ids, the workplace id is the bare file name up to the
					// first dot, with no character replacement.
					string idWp  = file.getName();
					int iDot = idWp.IndexOf('.');
					if( iDot != -1 )
						idWp = idWp.Substring( 0, iDot );  
					
					CATXMLNode rootDico = CATXMLNode.createNode( file );
					string name = null;
					if( rootDico != null )
					{
						// A layout without a Pagegroup child is reported as "bad file format" and
						// not counted.
						CATXMLNode pgInstNode = getFirstChildWithTag(rootDico, "Pagegroup");
						if (pgInstNode!=null)
						{
							w[j] = new CATWorkplaceProfile();
							// Each Pageinst under Pagegroup creates a page named by its Name
							// attribute, labelled from "Page." plus that name or, failing that,
							// the name plus "_no_NLS".
							for(Enumeration e = ((CATXmlDefaultNode)pgInstNode).getChildren() ; e.hasMoreElements() ;)
							{
								//Pageinst loop to scan each page of the temporary pagegroup	
								CATXMLNode pgInstNodeTmp = (CATXMLNode)e.nextElement();
								name= ((CATXmlDefaultNode)pgInstNodeTmp).getTag();
								if (string.CompareOrdinal(name, "Pageinst")==0)
								{
									string pgtmp=null, pgNLS=null;

									//GET PAGE NAME AND PAGE NLS
									pgtmp = pgInstNodeTmp.getAttr("Name",null);

									//NLS Name management
									string nlsName = getNLS(msgc, idWp, "Page."+pgtmp);
									if ((nlsName!=null)&&(nlsName.Length!=0))
										pgNLS = nlsName; 
									else
									{
										pgNLS = pgtmp + "_no_NLS";
										PWAR("No NLS name for page:" + pgtmp + ", this name will be replace by: " + pgNLS);
									}
									//CREATE PAGE
									w[j].createNewPage(pgtmp, pgNLS);
								}
							}
							
							//GET WP TITLE, use the Title tag, then the Workplace tag for ascending compatibility
							string wpTitle = getNLS(msgc, idWp, "Title");
							// If neither Title nor Workplace is found, name and id are never set,
							// yet the profile is still counted; getWorkplaceProfile(id) cannot
							// find such a profile.
							if (wpTitle==null)
							{
								wpTitle = getNLS(msgc, idWp, "Workplace");
								if (wpTitle!=null)
									PWAR("Deprecated argument in NLS file: use 'Title' attribute instead of 'Workplace' for workplace: " + idWp);
							}
							if (wpTitle!=null)
							{
								//SET WP NAME + WP_ID
								w[j].setName(wpTitle);
								
								//use the file name as the workplace id
								w[j].setId(idWp);
							}

							//SET LONG HELP OF THE WorkPlace
							string wpLongHelp = getNLS(msgc, idWp, "LongHelp");
							if (wpLongHelp!=null)
								w[j].setLongHelp(wpLongHelp);
							
							//SCAN CHILDREN FOR PAGE TAGS
							Enumeration e1 = getChildrenWithTag(rootDico, "Page");
							if (e1!=null)
							{
							
								while (e1.hasMoreElements() ) 
								{
									CATXMLNode page = (CATXMLNode)e1.nextElement();
									string pageName = page.getAttr("Name",null);
									string pageType = page.getAttr("Type",null);
									string pageEditor = page.getAttr("Editor",null);
									
									if (pageEditor!=null)
									{
										CATPageProfile p1 = w[j].getPage(pageName);
										if (p1!=null)
											p1.setEditor(pageEditor); 

									}
									if (pageType!=null)
									{
										CATPageProfile p1 = w[j].getPage(pageName);
										if (p1!=null)
											p1.setType(pageType); 
									}
									// Row counter for this page's App and GC elements that carry
									// no coordinates.
									int pos = 0;
									//for each "App" or "GC" childnode ...
									for( Enumeration e2 = ((CATXmlDefaultNode)page).getChildren() ; e2.hasMoreElements() ;)
									{
										CATXMLNode appInstNode = (CATXMLNode)e2.nextElement();
										string appInstTag = ((CATXmlDefaultNode)appInstNode).getTag();
										//in case of 'GC' tag
										if ((string.CompareOrdinal(appInstTag, "App")==0)||(string.CompareOrdinal(appInstTag, "GC")==0))
										{
											//workaround: handles features where the X/Y/W etc..are not always set
											int[] tmp = new int[6];
											// Slots hold X, Y, W, H and two more values; only the
											// first four are read from attributes.
											for(int iii=0;iii<6;iii++) tmp[iii] = 0;// default is: (0,0,1,1,0,0)
											
											tmp[2]=1;
											tmp[3]=1;
											
											string[] s = {"X","Y","W","H"}; 
											bool bX = false;
											for(int q=0; q<s.Length; q++)
											{
												string t = appInstNode.getAttr(s[q],null);
												if( t!=null ) {
													// A non-numeric attribute makes parseInt throw
													// NumberFormatException, which this method does not
													// catch.
													tmp[q] = java.lang.Integer.parseInt(t);
													bX=true;
												}
											}
											//If no X no Y in element -> add them automaticaly
											if(!bX) { tmp[1] = pos; pos++; }
											
											GC gc = new GC(tmp[0], tmp[1], tmp[2], tmp[3], tmp[4], tmp[5]);
											
											string refA = appInstNode.getAttr("Name",null);
											w[j].addAppInstance(pageName, refA, gc);

										}
									}																	
								}
							}
							j++; // Incremente number of Wps
						}
						else PERR("bad file format");
					}
				}
				// Copy pages dictionnary into an array, const size
				if(j!=0) 	{ 
					WP_Profiles = new CATWorkplaceProfile[j]; 
					for(int i=0;i<j;i++) 
						WP_Profiles[i]=w[i]; }
			}
				
		}
		
		/// <summary>
		/// Drops instances whose RefAppId is not in the dictionary and keeps the rest in order. For
		/// example, 4 instances with 1 unknown give an array of 3. The result is null when pg or
		/// its list is null, or when every reference is unknown.
		/// </summary>
		public virtual CATAppInstanceProfile[] getAppInstances(CATPageProfile pg, int stack_mode)
		{
				if ( pg == null ) 
					return null;

				CATAppInstanceProfile[] apl = pg.getAppInstanceList( stack_mode,this);
				
				if(apl==null) return null;

				int nbInst = apl.Length;
				
				int nbWrongRefForWP = 0;
				//Attention apl[i] is not a CATAppProfil but a CATAppInstanceProfil!
				//the members are RefAppId instead of Id
				for(int k = 0; k<nbInst; k++)
				{
					CATAppProfile ap = getAppFromId(apl[k].RefAppId);
					if (ap==null)
					{
						PWAR("Application \"" + apl[k].RefAppId + "\" has no reference in the ap dictionary");
						// Entries are nulled in the array returned by getAppInstanceList before
						// being compacted below.
						apl[k]=null;
						nbWrongRefForWP++;
					}
				}
				if (nbWrongRefForWP==0)
					return apl;
				else if (nbInst-nbWrongRefForWP==0)
					return null;
				else
				{
					CATAppInstanceProfile[] apl2 = new CATAppInstanceProfile[nbInst-nbWrongRefForWP];
					int z=0;
					for(int k = 0; k<nbInst; k++)
					{
						if (apl[k]!=null)
						{
							apl2[z]=apl[k];
							z++;
						}
					}
					return apl2;
				}
		}

		/// <summary>
		/// only_show 0 takes every workplace and 1 only those with ShowFlg set; any other value
		/// selects none, so null is returned. The result holds the distinct referenced applications
		/// that exist in the dictionary, in order of first reference.
		/// </summary>
		public virtual CATAppProfile[] getAppList(CATWorkplaceProfile[] wpp, int only_show) 
		{
			if(wpp == null) return null;
			
			int nbMax = wpp.Length;
			string[] l_apps = new string[nbMaxInstCmds];
			int nbC=0;
			for (int i=0; i<nbMax; i++) 
			{
				if(only_show == 0 || (only_show == 1 && wpp[i].ShowFlg)) 
				{
					CATPageProfile[] pgp = wpp[i].getPages();
					if(pgp != null) 
					{
						for(int j = 0; j < pgp.Length; j++) 
						{
							string[] appl = pgp[j].getAppList();
							if( appl!= null ) 
							{
								for(int k = 0; k < appl.Length; k++) 
								{
									// The limit counts references before duplicates are removed,
									// and exceeding it returns null rather than a partial list.
									if(nbC==nbMaxInstCmds) 
									{ PERR("Too many commands are implemented!!!"); return null; }
									l_apps[nbC]=appl[k];
									nbC++;
								}
							}
						}
					}
				}
			}
			if(nbC==0) return null;                

			// Epuration
			int l_nbC=0;
			// Compacts l_apps in place and keeps first occurrences: ["a","b","a","c"] becomes
			// ["a","b","c"].
			for(int i=0;i<nbC;i++) 
			{
				int ff=0;
				for(int j=0;j<l_nbC;j++) if(string.CompareOrdinal(l_apps[j], l_apps[i])==0) { ff=1; break; }
				if(ff==0) { l_apps[l_nbC] = l_apps[i];l_nbC++; }
			}
			
			CATAppProfile[] cap =  new CATAppProfile[l_nbC];
			int size=0;
			for( int i=0;i<l_nbC;i++ ) 
			{  
				CATAppProfile app=getAppFromId(l_apps[i]);
				if (app!=null)
				{
					cap[size]= app;
					size++;
				}
			}
			// References missing from the dictionary leave empty slots at the end, so the array is
			// trimmed to size.
			if (size!=l_nbC)
			{
				CATAppProfile[] cap2 =  new CATAppProfile[size];
				for(int i=0; i<size; i++)
					cap2[i]=cap[i];
				cap=cap2;
			}
			return cap;
		}

		//
		// Returns command's properties.
		//
		public virtual CATAppProfile getAppFromId(string str)
		{ 
			// Also reports an error when the dictionary was never loaded; otherwise this is a
			// linear ordinal match on Id.
			if( str == null || cmdDICO == null )
			{
				PERR("Wrong application string");   
				return null;
			}
			

			int nbMaxCMD = cmdDICO.Length;
			for(int i=0;i<nbMaxCMD;i++) if(string.CompareOrdinal(str, cmdDICO[i].Id)==0) return cmdDICO[i];

			PERR("Application \""+str+"\" not found in the app repository!!!");    
			return null;
		}

		//
		// Adapt generative portlet width for each row.
		//
		public virtual void adaptPortletWidth(CATGrid _g) 
		{
			// Grid components are cast to CATAppInstanceProfile, and WidthPercent is set in place.
			if(_g==null) return;

			int idxC1,idxC2,idxR1,idxR2,nbCol;
			idxC1 = _g.getFirstColumn();
			idxC2 = _g.getLastColumn();

			idxR1 = _g.getFirstRow();
			idxR2 = _g.getLastRow();

			// Columns 2 to 4 give nbCol = 3.
			nbCol = (idxC2-idxC1) + 1;
			string[] t_width = new string[nbCol];

			// With one column every portlet in it gets 100 percent, whatever its iframe width.
			if (nbCol == 1) // one col  set 100 %  width to portlet
			{
				for (int j=idxR1; j<(idxR2+1); j++)
				{
					CATAppInstanceProfile ap = (CATAppInstanceProfile)_g.getComponent(idxC1, j);
					if (ap != null)
					  ap.WidthPercent = "100";
				}
			}
			else 
			{
				for(int i = idxR1; i < idxR2+1; i++)   // for each row between first and last row
				{
					int nbWidths = 0;
					CATAppInstanceProfile[] t_ap = new CATAppInstanceProfile[nbCol];
					//Then for each column between first and last column
					for(int j = idxC1; j < idxC2+1; j++) 
					{
						CATAppInstanceProfile ap = (CATAppInstanceProfile)_g.getComponent(j, i);
						if(ap != null) 
						{
							CATAppProfile ap_p = getAppFromId(ap.RefAppId);
							// An unknown application, or one with no iframe width, gets no share.
							if (ap_p == null || ap_p.IframeWidth == null) continue;
							t_width[nbWidths] = ap_p.IframeWidth;
							t_ap[nbWidths] = ap;
							nbWidths++;
						}
					}
					// Each portlet of the row gets its share of the row's iframe widths.
					int sum = 0;
					for(int k = 0; k < nbWidths; k++) sum += java.lang.Integer.parseInt(t_width[k]);
					// Integer division: widths 300 and 100 give 75 and 25, while 200 and 100 give
					// 66 and 33. A row where no portlet has an iframe width is left unchanged.
					for(int k = 0; k < nbWidths; k++) t_ap[k].WidthPercent = (java.lang.Integer.parseInt(t_width[k]) * 100 / sum).ToString();
				}

			}
		} 

		//tracing - methode de sortie des messages
		public virtual void flushOutput()
		{
			//CAA Output
			if(msgResults!=null) 
				msgResults=null;
			
		}
		
		//methode d'affichage de la base de donnees
		public virtual void Dump()
		{
			// Does nothing unless tracing is activated; all output goes into msgResults through
			// POUT.
			if (!_trace.isActivated()) 
				return;

			POUT("========== Beginning of dump ================");

			//DISPLAY CMDDICO
			POUT("- App Repository -------------------------------");
			if(cmdDICO==null)
				POUT("No app repository!!!");
			else
			{
				//dump des commandes
				int nbApps = cmdDICO.Length;
				POUT("Number of apps: " + nbApps);
				for(int k=0;k<nbApps;k++)
					POUT("--- app #" + k + "=" + cmdDICO[k].Id);
			}

			//DISPLAY WORKSPACE
			POUT("- Workplace Dump -------------------------------");
			if(WP_Profiles == null)	
				POUT("No workplace");
			else
			{
				int nbMax = WP_Profiles.Length;
				POUT("Number of WP: " + nbMax.ToString());

				for (int j=0; j<nbMax; j++) 
				{
					POUT("--- WP #"+j.ToString()+":");
					// Each workplace writes its own dump into the same shared buffer.
					WP_Profiles[j].Dump(msgResults);
				}
			}
			POUT("- Concrete Application List -------------------------------");

			// With 0, every workplace is included, so this lists each distinct application
			// referenced anywhere that exists in the dictionary.
			CATAppProfile[] appl = getAppList(WP_Profiles, 0);
			if( appl == null ) 
				PERR("No concrete application!!!");	
			else
			{
				int nbApp =appl.Length;
				for(int i=0 ; i < nbApp ; i++)	
					POUT("Id App# " + appl[i].Id);
			}
			POUT("============== End of dump ==================");
		}
		
		public virtual CATAppProfile getApplicationProfile(int index)
		{
			// Returns null for a negative or out-of-range index, or when no dictionary is loaded.
			if ( cmdDICO==null || index < 0 || (index >= cmdDICO.Length) )
				return null;
			return cmdDICO[index];
		}
		
		public virtual string getRTVPath()
		{
			return rootWS;
		}

		public static string getSettingsName()
		{
			return SettingsName;
		}

		public virtual CATConfigEAppServer geteAppServerProfile()
		{
			return appServerConf;
		}

		public virtual string getCurrentLanguage()
		{
			if (curSession==null)
				return null;
			return curSession.getLocale();
		}

		public virtual string getTempRepPath()
		{
			return TempRepPath;
		}
		
		public virtual int updateAppConfig(CATConfigEAppServer eac, string temppath)
		{
			// Returns 1 when no config is given, no session is available to create settings, or the
			// settings can't be saved, and 0 otherwise.
			if (eac==null) 
				return 1;

			CATEnvironment curEnv;
			if (settings==null)
			{
				if (curSession==null)
					return 1;
		
				curEnv = curSession.getEnv();
				// Same lazy creation as in initConfig, so settings are created at most once per
				// instance.
				settings = new CATSetting(curEnv,true);
			}
			int rc = 0;
			try 
			{
				// Values are written and saved before the in-memory config changes; if saving
				// throws, the error is printed, 1 is returned and the new config is still applied below.
				settings.setString(SettingsName,"AppHostName", eac.Server,0);
				settings.setInt(SettingsName, "AppPort", eac.Port,0);
				settings.setString(SettingsName,"AppURLRoot",eac.URLRoot,0);
				
				if (temppath!=null)
					settings.setString(SettingsName,"OutputResult",temppath,0);
				settings.saveRepo(SettingsName);
			}
			catch(CATSystemException e)
			{ e.printStackTrace(); rc = 1; }

			// The given object itself becomes the current config, so later changes to eac show
			// through geteAppServerProfile.
			appServerConf = eac;
			
			if (temppath!=null)
				TempRepPath = temppath;
			
			//Replace server, port & url with application server's informations
			if(cmdDICO!=null) 
			{
				int nbMax = cmdDICO.Length;
				// Same replacement readDictionnary applies at load time, so existing profiles
				// follow the new server without a reload; port 0 again becomes an empty string.
				for(int i = 0; i<nbMax; i++) 
				{
					cmdDICO[i].Server = appServerConf.Server;
					if(appServerConf.Port == 0)
						cmdDICO[i].Port = "";
					else
						cmdDICO[i].Port = appServerConf.Port.ToString();

					cmdDICO[i].URLRoot = appServerConf.URLRoot;
				}
			}	
			return rc;
		}
		
		public virtual string getGenerativePortletClass()
		{
			return genPortletClass;
		}
		
		public virtual CATSize getSize(object obj)
		{
			if (obj==null)
			{
				PERR("CATWorkplaceServices.getSize(NULL)!");
				return new CATSize(0,0);
			}
			// obj must be a CATAppInstanceProfile; any other type makes the cast throw.
			CATAppInstanceProfile api = (CATAppInstanceProfile) obj;
			CATAppProfile ap = getAppFromId(api.RefAppId);
			if (ap==null)
			{
				PERR("CATWorkplaceServices.getSize("+api.RefAppId+") --> application profile not found!");
				return new CATSize(0,0);
			}
			// IframeWidth and IframeHeight come as strings from the eapplication file; a missing or
			// non-numeric value gives a size of 0,0.
			try
			{
				return new CATSize(java.lang.Integer.parseInt(ap.IframeWidth),java.lang.Integer.parseInt(ap.IframeHeight));
			}
			catch(java.lang.NumberFormatException)
			{
				PERR("CATWorkplaceServices.getSize("+api.RefAppId+") --> no iframe size!");
				return new CATSize(0,0);
			}
		}
		
		public virtual string getNLS(CATMessageCatalog msgc, string file, string path)
		{
			return msgc.get(file, path);
		}
		
		public virtual string formatForId(string ch)
		{
			// "a/b & c" becomes "a_b___c".
			string str = ch.Replace('/', '_');
			str = str.Replace('&', '_');
			str = str.Replace(' ', '_');
			return str;
		}
		
		/// <summary>
		/// Only direct children are searched, and the first match is returned; null when no child
		/// has the tag.
		/// </summary>
		public virtual CATXMLNode getFirstChildWithTag(CATXMLNode iNode, string iTag)
		{
			Enumeration childEnum = ((CATXmlDefaultNode)iNode).getChildren();
			if(childEnum==null)
				return null;
			
			while (childEnum.hasMoreElements()) 
			{
				CATXMLNode elem = (CATXMLNode)childEnum.nextElement();
				if(elem.tagIs(iTag))
					return elem;
			}
			return null;
		}
		
		public virtual Enumeration getChildrenWithTag(CATXMLNode iNode, string iTag)
		{
			// The returned enumeration is never null and is empty when no direct child matches.
			Enumeration childEnum = ((CATXmlDefaultNode)iNode).getChildren();
			Vector l_vector = new Vector();
			
			if(childEnum!=null)
			{
				while (childEnum.hasMoreElements()) 
				{
					CATXMLNode elem = (CATXMLNode)childEnum.nextElement();
					if(elem.tagIs(iTag))
						l_vector.addElement(elem);
				}
			}
			return l_vector.elements();
		}
		
		public virtual File getFile(string concat, string subpath, string file)
		{
			// Returns a file only when exactly one match is found; none or several give null with
			// a warning.
			File[] tmp=CATUtilities.searchFiles(concat ,subpath, file );
			if(tmp==null || tmp.Length==0)
			{ 
				PWAR("No file in: " + concat + "=> " + subpath + file); 
				return null; 
			}
			else if(tmp.Length>1)
			{ 
				PWAR("More than one file occurrence in: " + concat + "=> " + subpath + file); 
				return null;
			}
			else return tmp[0];
		}
		
		public virtual void POUT(string str) 
		{ 
			//CAA output in a stringbuffer
			if(msgResults==null) 
			{
				//1k per default, grows if necessary
				msgResults = new java.lang.StringBuffer();
				// Capacity is only a starting size; the buffer grows as messages are added.
				msgResults.ensureCapacity(1000);	
			}
			
			// Each message ends with a newline, so getResults reads as one line per message.
			msgResults.append(str).append("\n");
		}
		
		public virtual void PERR(string str) 
		{ 
			POUT("ERROR: " + str); 
		}
		
		public virtual void PWAR(string str) 
		{ 
			POUT("WARNING: " + str); 
		}
		
		//equivalent du flush de tracing, retourne le resultat des output
		public virtual java.lang.StringBuffer getResults()
		{
			// Returns the live buffer, or null when nothing was written since initConfig or
			// flushOutput last cleared it.
			return msgResults;
		}
		
		/// <summary>
		/// Sets defaults only; initConfig must be called before any lookup returns data.
		/// </summary>
		public CATWorkplaceServices()
		{
			this.curSession = null;
			this.WP_Profiles = null;
			this.nbMaxWkps = 200;
			this.cmdDICO = null;
			this.nbMaxCmds = 300;
			this.nbMaxInstCmds = 600;
			this.appServerConf = null;
			this.servletName = null;
			this.msgResults = null;
			this.settings = null;
			this.rootWS = null;
			this.rootURL = null;
			// Output path used unless initConfig reads an OutputResult setting or updateAppConfig
			// supplies one.
			this.TempRepPath = "C:\\tmp";
			this.suffixeApp = ".XMLeApp";
			this.suffixeWkp = ".XMLWkp";
			this.suffixeWkpLayout = ".XMLWkpLayout";
			this.currentAWP = null;
			this.genPortletClass = "com.quavanex.catjdialogwps.catjportletres.CATGenerativePortlet";
		}
	}
}
