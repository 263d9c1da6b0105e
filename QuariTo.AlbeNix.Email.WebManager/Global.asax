<%@ Application Inherits="QuariTo.AlbeNix.Email.WebManager.Global" %>
