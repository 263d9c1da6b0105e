<%@ Application Inherits="QuariTo.AlbeNix.Email.ChallengeResponse.Global" %>
