// Client side of the DocuSign application pages: plain dialogs and navigation. When a page runs framed
// (SharePoint dialog or iframe), navigation goes to the parent window.
function docusign_TargetWindow() {
    return window.parent && window.parent !== window ? window.parent : window;
}

function docusign_SetParentWindowLocation(url) {
    if (url) {
        docusign_TargetWindow().location.href = url;
    }
}

function docusign_ErrorDialog(title, message, url) {
    alert(title + "\n\n" + message);
    docusign_SetParentWindowLocation(url);
}

function docusign_ShowProvisionDialog(action, url, firstName, lastName, email) {
    if (confirm("A DocuSign user is needed for " + [firstName, lastName].join(" ") + " (" + email + ").\n\nSelect OK to add this user to the site's DocuSign account (" + action + ").")) {
        docusign_SetParentWindowLocation(url);
    }
}

function docusign_PromptDialog(title, message, url) {
    if (confirm(title + "\n\n" + message.replace(/<p>/g, "\n\n"))) {
        docusign_SetParentWindowLocation(url);
    }
}
