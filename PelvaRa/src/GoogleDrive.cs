/*
 * The static OAuth methods sign in, check and revoke one stored Google sign-in kept under a fixed
 * token folder and user name. Each instance builds its DriveService from whatever sign-in exists
 * when it is constructed, so signing in later does not update an existing instance. File searches
 * go through listFiles as Drive query strings. Every method catches exceptions, raises sendError
 * and returns null, an empty list, false or 0 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;

using WelveVio;
using Util;

using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Services;

namespace PelvaRa {
  /// <summary>
  /// Keeps the database file on Google Drive: browse folders, find, create, update and download a
  /// file. Signs in with OAuth 2.0 the same way as EmailKit, with its own token store and scope.
  /// </summary>
  public class GoogleDrive {
    #region -- Events --
    /// <summary>
    /// Raised from every catch block with the class and method name followed by the full exception
    /// text.
    /// </summary>
    public static event message sendError;
    #endregion

    private static readonly string applicationName = "inrX";
    private static readonly string oAuthStorage = "inrX\\drive\\";
    private static readonly string oAuthUser = "user";
    /// <summary>
    /// Grants access to all of the user's Drive files, not only the ones this app created.
    /// </summary>
    private static readonly string oAuthScope = DriveService.Scope.Drive;
    private static readonly string folderMimeType = "application/vnd.google-apps.folder";
    /// <summary>
    /// This is the partial-response field list every file request asks for, and properties not
    /// named here stay null on the returned File objects. listFiles wraps it in files(...) because
    /// the list response nests the files.
    /// </summary>
    private static readonly string fileFields = "id, name, mimeType, parents, modifiedTime, version, shared";

    private DriveService service;

    /// <summary>
    /// Uses the stored sign-in when there is one; otherwise the calls go out without credentials.
    /// </summary>
    public GoogleDrive() {
      UserCredential credential = null;
      if (loggedIn()) {
        // The error message is discarded; on failure credential stays null and the service is
        // built without credentials.
        getUserCredentialOAuth(out _, out credential);
       }
      service = new DriveService(new BaseClientService.Initializer() {
        HttpClientInitializer = credential,
        ApplicationName = applicationName
       });
     }

    #region -- Files --
    public IEnumerable<Google.Apis.Drive.v3.Data.File> listFolders(string parentId) {
      // A null or empty parent becomes Drive's root alias, so listFolders(null) lists the
      // top-level folders.
      return listFiles("mimeType = '" + folderMimeType + "' and '" + (string.IsNullOrEmpty(parentId) ? "root" : parentId) + "' in parents and trashed = false");
     }

    public IEnumerable<Google.Apis.Drive.v3.Data.File> listSharedFolderRoot() {
      // There is no parent clause here; folders are picked by the sharedWithMe flag alone.
      return listFiles("mimeType = '" + folderMimeType + "' and sharedWithMe = true and trashed = false");
     }

    public IList<Google.Apis.Drive.v3.Data.File> getFileInfo(string name, string parentId) {
      // Single quotes in the name are backslash-escaped as Drive query syntax needs, while
      // parentId goes in as given. A list comes back because one folder can hold several files
      // with the same name.
      return listFiles("name = '" + name.Replace("'", "\\'") + "' and '" + parentId + "' in parents and trashed = false");
     }

    public Google.Apis.Drive.v3.Data.File getFileInfo(string id) {
      try {
        var request = service.Files.Get(id);
        // Without this, Drive v3 returns only its default fields, so version and modifiedTime
        // would be missing.
        request.Fields = fileFields;
        return request.Execute();
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:getFileInfo: " + ex.ToString());
        return null;
       }
     }

    public bool getFile(string localPath, string id) {
      try {
        using (FileStream stream = new FileStream(localPath, FileMode.Create, FileAccess.Write)) {
          service.Files.Get(id).Download(stream);
         }
        return true;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:getFile: " + ex.ToString());
        return false;
       }
     }

    /// <summary>
    /// Uploads the local file into the folder under its own file name.
    /// </summary>
    public Google.Apis.Drive.v3.Data.File createFile(string localPath, string parentId) {
      try {
        var body = new Google.Apis.Drive.v3.Data.File() {
          Name = Path.GetFileName(localPath),
          Parents = new List<string>() { parentId }
         };
        using (FileStream stream = new FileStream(localPath, FileMode.Open, FileAccess.Read)) {
          // The content goes up as application/octet-stream, and ResponseBody then holds the new
          // file's metadata limited to fileFields.
          var request = service.Files.Create(body, stream, "application/octet-stream");
          request.Fields = fileFields;
          request.Upload();
          return request.ResponseBody;
         }
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:createFile: " + ex.ToString());
        return null;
       }
     }

    /// <summary>
    /// Replaces the content of the Drive file and returns its new version number, or 0 on failure.
    /// </summary>
    public long updateFile(string localPath, string id) {
      try {
        using (FileStream stream = new FileStream(localPath, FileMode.Open, FileAccess.Read)) {
          // The metadata is empty, so only the content is replaced and the file keeps its name and
          // parents.
          var request = service.Files.Update(new Google.Apis.Drive.v3.Data.File(), id, stream, "application/octet-stream");
          request.Fields = fileFields;
          request.Upload();
          // If the upload produced no response body, this access throws and the catch returns 0.
          return request.ResponseBody.Version.Value;
         }
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:updateFile: " + ex.ToString());
        return 0;
       }
     }

    private IList<Google.Apis.Drive.v3.Data.File> listFiles(string query) {
      try {
        var request = service.Files.List();
        // One Execute call reads a single page of results, and no page token is followed.
        request.Q = query;
        request.Fields = "files(" + fileFields + ")";
        return request.Execute().Files;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:listFiles: " + ex.ToString());
        return new List<Google.Apis.Drive.v3.Data.File>();
       }
     }
    #endregion

    #region -- OAuth 2.0 --
    public static bool logInOAuth(out string errorMessage) {
      // Fetches or creates the stored credential and drops it; instances made afterwards pick up
      // the stored sign-in.
      return getUserCredentialOAuth(out errorMessage, out _);
     }

    public static bool logOutOAuth(out string errorMessage) {
      errorMessage = String.Empty;
      try {
        return OAuth.revokeToken(
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_ClientId, Globals.ServiceKey),
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_Secret, Globals.ServiceKey),
          oAuthScope,
          oAuthUser,
          oAuthStorage,
          true
         );
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:logOutOAuth: " + ex.ToString());
        errorMessage = "Det oppsto en ukjent feil under utlogging.";
        return false;
       }
     }

    public static bool loggedIn() {
      try {
        return OAuth.tokenExist(oAuthStorage, oAuthUser);
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:loggedIn: " + ex.ToString());
        return false;
       }
     }

    private static bool getUserCredentialOAuth(out string errorMessage, out UserCredential credential) {
      errorMessage = String.Empty;
      credential = null;
      try {
        // The client id and secret are decrypted with Globals.ServiceKey on each call. The folder,
        // user and scope match logOutOAuth, so both act on the same stored token.
        return OAuth.getUserCredential(
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_ClientId, Globals.ServiceKey),
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_Secret, Globals.ServiceKey),
          oAuthScope,
          oAuthUser,
          oAuthStorage,
          out credential
         );
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.GoogleDrive:getUserCredentialOAuth: " + ex.ToString());
        errorMessage = "Det oppsto en ukjent feil under autentiseringen.";
        return false;
       }
     }
    #endregion
  }
}
